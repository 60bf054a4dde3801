/*
 * Displays the player's rummy history, requested from rummy/game_history with
 * GameDefaults.AUTH_KEY as the token whenever the object is enabled. On a success status,
 * LoadGameRecords reverses the records and hands each one, with its GRecords row, to SetGameData.
 * RecordsElement rows are reused first, new rows are instantiated from RecordPrefab, and rows
 * beyond the record count are hidden. Request errors and exceptions from the callback are logged
 * and shown as a toast.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Proyecto26;
using System;
using System.Globalization;

public class GameHistoryDialogofRummy : MonoBehaviour
{
    public Transform RecordParent;
    public GameObject RecordPrefab;
    public List<GRecords> RecordsElement;
    public List<DataDetail> dataitem;

    void OnEnable()
    {
        // The coroutine name is passed as a string, so renaming LoadGameRecords breaks this
        // without a compile error.
        StartCoroutine("LoadGameRecords");
    }

    IEnumerator LoadGameRecords()
    {
        yield return null;

        Loading.Instance.Show("Loading..");

        var connectionconfigs = Contexts.sharedInstance.network.connectionConfigs.value;

        RestClient.Post<BaseResponse<List<DataDetail>>>(new RequestHelper
        {
            Uri = connectionconfigs.apiUrl + "rummy/game_history",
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
                // The reversal is in place, so the first row shows the last record of the
                // response.
                dataitem.Reverse();

                int maxValue = 0;

                if (dataitem.Count > 0)
                {
                    // With 4 rows and 7 records, maxValue is 4, so three rows are created. With 4
                    // rows and 1 record, rows 1 to 3 are hidden.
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
                        child.transform.SetParent(RecordParent);
                        // The scale is reset after SetParent, which keeps the world position and
                        // can change the local scale.
                        child.transform.localScale = Vector3.one;
                        child.SetActive(true);
                        var row = child.GetComponent<GRecords>();
                        // Add puts the row at position index, so the next line binds it.
                        RecordsElement.Add(row);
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
            // Runs for every status; the Catch branch hides it when the request fails.
            Loading.Instance.Hide();
        }).Catch(err =>
        {
            Debug.LogError("Catch Error : " + err);
            Loading.Instance.Hide();
            Toast.Instance.ShowError(err.Message);
        });



    }

    private void SetGameData(GRecords grecords, DataDetail data)
    {
        grecords.txtgamecode.text = data.room;
        // fees is parsed with the invariant culture and printed back as a float, so "150.50" shows
        // as "₹150.5".
        grecords.txtmatchamount.text = "₹" + float.Parse(data.fees, CultureInfo.InvariantCulture);

        // The sign of pl picks the colour: "12" is green, "0" white and "-3" red. A non-numeric pl
        // throws FormatException.
        if (float.Parse(data.pl, CultureInfo.InvariantCulture) > 0)
        {
            grecords.txtwinlossamount.text = "₹" + float.Parse(data.pl, CultureInfo.InvariantCulture);
            grecords.txtwinlossamount.color = Color.green;
        }
        else if (float.Parse(data.pl, CultureInfo.InvariantCulture) == 0)
        {
            grecords.txtwinlossamount.text = "₹" + float.Parse(data.pl, CultureInfo.InvariantCulture);
            grecords.txtwinlossamount.color = Color.white;
        }
        else
        {
            grecords.txtwinlossamount.text = "₹" + float.Parse(data.pl, CultureInfo.InvariantCulture);
            grecords.txtwinlossamount.color = Color.red;
        }

        // Exactly "0" means no time is shown, only "--".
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
