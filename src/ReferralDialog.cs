/*
 * Loads the player's referral records from the server and shows one row for each record, and also
 * lets the player share or copy their referral code. LoadRefral posts the auth token. On success
 * it fills the existing rows in RefralElements first, creates rows from ReferPrefab for any extra
 * records and hides the rows left over. ReferralRecords holds the text fields of one row, and
 * SetRefrealData writes a record into them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proyecto26;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ReferralData
{
    public string name;
    public string numeric_id;
    public string matches;
    public string amount;
}

public class ReferralDialog : MonoBehaviour
{
    public Transform ReferParent;
    public GameObject ReferPrefab;

    /// <summary>
    /// Starts with the rows set in the Inspector and grows by one for each row created from
    /// ReferPrefab, so later loads reuse those rows.
    /// </summary>
    public List<ReferralRecords> RefralElements;

    [SerializeField] private List<ReferralData> dataitem;

    string RoomCode = "";

    void OnEnable()
    {
        // Each enable reloads the records from the server.
        StartCoroutine(LoadRefral());
    }

    IEnumerator LoadRefral()
    {
        Loading.Instance.Show("Loading..");
        var configs = Contexts.sharedInstance.network.connectionConfigs.value;
        var requestHelper = new RequestHelper
        {
            Uri = configs.apiUrl + "referral_records",
            SimpleForm = new Dictionary<string, string>
            {
                {"token", GameDefaults.AUTH_KEY},
            },
            EnableDebug = true,
        };
        RestClient.Post<BaseResponse<List<ReferralData>>>(requestHelper)
            .Then(response =>
            {
                // On any other status the rows stay as they were; the loader is hidden further
                // down.
                if ((Status)response.status == Status.Success)
                {
                    Loading.Instance.Hide();
                    dataitem = response.data;
                    int count = 0;
                    if (dataitem.Count > 0)
                    {
                        // count is the smaller of the record and row counts. With 5 records and 3
                        // rows, rows 0–2 are filled, rows for records 3 and 4 are created, and the
                        // last loop hides nothing. With 2 records and 3 rows, row 2 is hidden.
                        if (dataitem.Count < RefralElements.Count)
                        {
                            count = dataitem.Count;
                        }
                        else
                        {
                            count = RefralElements.Count;
                        }

                        int index = 0;
                        for (; index < count; index++)
                        {
                            RefralElements[index].Parent.SetActive(true);
                            SetRefrealData(RefralElements[index], dataitem[index]);
                        }

                        for (; index < dataitem.Count; index++)
                        {
                            GameObject Item = Instantiate(ReferPrefab);
                            Item.transform.SetParent(ReferParent);
                            Item.transform.localScale = Vector3.one;
                            Item.SetActive(true);
                            ReferralRecords component = Item.GetComponent<ReferralRecords>();
                            RefralElements.Add(component);
                            // Only created rows get a number here; rows set in the Inspector keep
                            // the number text they already have.
                            component.txtno.text = (index + 1).ToString();
                            SetRefrealData(component, dataitem[index]);
                        }

                        for (; index < RefralElements.Count; index++)
                        {
                            RefralElements[index].Parent.SetActive(false);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < RefralElements.Count; i++)
                        {
                            RefralElements[i].Parent.SetActive(false);
                        }
                    }
                }

                Loading.Instance.Hide();
            })
            .Catch(err =>
            {
                Loading.Instance.Hide();
                Debug.LogError(err.Message);
                Toast.Instance.ShowError(err.Message);
            });
        // Yields once; the request finishes later through the callbacks above.
        yield return null;
    }

    void SetRefrealData(ReferralRecords records, ReferralData data)
    {
        records.txtplayernameid.text = data.name;
        records.txtmatches.text = data.matches;
        records.txtamount.text = data.amount;
    }

    public void onReferralButtonClick()
    {
        // Opens the device share sheet with a message that embeds ProfileData.ReferralCode.
        new NativeShare().SetTitle("Alrevio").SetText("https://game.example/share Welcome to Ludo 2020 ! Tap here https://game.example/app/game.apk to download the game and sign up using my referral code " + ProfileData.ReferralCode + " to get Rs.10 bonus. Msg & data rates may apply.").SetSubject("Ludo Fantasy").Share();
    }

    public void onCodeClick()
    {
        // Copies the player's referral code to the clipboard.
        UniClipboard.SetText(ProfileData.ReferralCode);
    }
}

[Serializable]
public class ReferralRecords : MonoBehaviour
{
    public GameObject Parent;
    public Text txtno;
    public Text txtplayernameid;
    public Text txtmatches;
    public Text txtamount;
}
