/*
 * Loads the player's game history from the game_history endpoint whenever the object is enabled,
 * and shows one row per record. LoadGameRecords posts GameDefaults.AUTH_KEY as the token field. On
 * a success status it reverses the list and fills GRecords rows through SetGameData. Rows already
 * in RecordsElement are reused, missing rows are made from RecordPrefab, and surplus rows are
 * hidden. Failures are logged and shown as a toast.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Proyecto26;
using System;
using System.Globalization;

public class GameHistoryDialog : MonoBehaviour
{
    public Transform RecordParent;
    public GameObject RecordPrefab;
    public List<GRecords> RecordsElement;
    public List<DataDetail> dataitem;

    void OnEnable()
    {
        // The coroutine is started by its string name, so renaming LoadGameRecords breaks this
        // call without a compile error.
        StartCoroutine("LoadGameRecords");
    }

    IEnumerator LoadGameRecords()
    {
        yield return null;

        Loading.Instance.Show("Loading..");

        var connectionconfigs = Contexts.sharedInstance.network.connectionConfigs.value;

        RestClient.Post<BaseResponse<List<DataDetail>>>(new RequestHelper
        {
            Uri = connectionconfigs.apiUrl + "game_history",
            SimpleForm = new Dictionary<string, string>
            {
                { "token" ,GameDefaults.AUTH_KEY },
            },
            EnableDebug = true
        }).Then(response =>
        {
            if ((Status)response.status == Status.Success)
            {
                Loading.Instance.Hide();
                dataitem = response.data;
                // The list is reversed in place, so the rows show records in the opposite order to
                // the response.
                dataitem.Reverse();

                int maxValue = 0;

                if (dataitem.Count > 0)
                {
                    // maxValue is the smaller of the two counts. With 5 rows and 8 records, rows 0
                    // to 4 are refilled and 3 rows are created. With 8 rows and 5 records, rows 5
                    // to 7 are hidden.
                    if (dataitem.Count < RecordsElement.Count)
                        maxValue = dataitem.Count;
                    else
                        maxValue = RecordsElement.Count;

                    int index = 0;
                    for (; index < maxValue; index++)
                    {
                        RecordsElement[index].Parent.SetActive(true);
                        SetGameData(RecordsElement[index], dataitem[index]);
                    }
                    for (; index < dataitem.Count; index++)
                    {
                        GameObject child = Instantiate(RecordPrefab);
                        // SetParent keeps the world position, which can alter the local scale, so
                        // the scale is reset to one on the next line.
                        child.transform.SetParent(RecordParent);
                        child.transform.localScale = Vector3.one;
                        child.SetActive(true);
                        var row = child.GetComponent<GRecords>();
                        RecordsElement.Add(row);
                        // index equals the list length before Add, so RecordsElement[index] is the
                        // row just created.
                        SetGameData(RecordsElement[index], dataitem[index]);
                    }
                    for (; index < RecordsElement.Count; index++)
                    {
                        RecordsElement[index].Parent.SetActive(false);
                    }
                }

                else
                {
                    for (int i = 0; i < RecordsElement.Count; i++)
                    {
                        RecordsElement[i].Parent.SetActive(false);
                    }
                }
            }
            // Runs for every status; a failed request goes to Catch instead, which hides it too.
            Loading.Instance.Hide();
        }).Catch(err =>
        {
            Loading.Instance.Hide();
            Debug.LogError("Catch Error : " + err);
            Toast.Instance.ShowError(err.Message);
        });

    }

    private void SetGameData(GRecords grecords, DataDetail data)
    {
        grecords.txtgamecode.text = data.room;
        grecords.txtmatchamount.text = "₹" + data.fees;

        // pl is parsed with a dot as the decimal separator: "-12.5" gives a red amount and "0" a
        // white one. Text that is not a number throws FormatException.
        if (float.Parse(data.pl, CultureInfo.InvariantCulture) > 0)
        {
            grecords.txtwinlossamount.text = "₹" + data.pl;
            grecords.txtwinlossamount.color = Color.green;
        }
        else if (float.Parse(data.pl, CultureInfo.InvariantCulture) == 0)
        {
            grecords.txtwinlossamount.text = "₹" + data.pl;
            grecords.txtwinlossamount.color = Color.white;
        }
        else
        {
            grecords.txtwinlossamount.text = "₹" + data.pl;
            grecords.txtwinlossamount.color = Color.red;
        }

        // Only the exact string "0" shows "--"; any other value goes to FromUnixTime.
        if (data.created_at != "0")
        {


            DateTime dTime = ExtensionMethods.FromUnixTime(data.created_at);

            string dt = dTime.ToString("dd/MM/yyyy hh:mm tt");

            grecords.txtdatetime.text = dt;

        }
        else
        {
            grecords.txtdatetime.text = "--";

        }
    }
}


[System.Serializable]
public class DataDetail
{
    public string _id;
    public string room;
    public string code;
    public string created_at;
    public string fees;
    public string pl;
}
