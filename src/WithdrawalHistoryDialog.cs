/*
 * Rebuilds the withdrawal history list each time the dialog is enabled. OnEnable destroys rows it
 * instantiated before, then LoadWithdrawalHistory posts the auth token to withdrawl_history and,
 * on success, binds the reversed records into the existing WithdrawalRecords rows, instantiates
 * extra rows from the prefab for surplus records and hides unused rows. OnDisable destroys every
 * row's GameObject and empties WithdrwalElements, so pre-placed rows do not survive a disable.
 */
using Proyecto26;
using RSG;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WithdrawalHistoryDialog : MonoBehaviour
{
    public Transform WithdrwalParent;
    public GameObject WithdrwalPrefab;
    public List<WithdrawalRecords> WithdrwalElements;

    [SerializeField] private List<WithdrawalHistoryData> dataItem;
    /// <summary>
    /// Rows this component instantiated, tracked so OnEnable can destroy them before rebuilding.
    /// </summary>
    private List<GameObject> listOfChild = new List<GameObject>();
    void OnEnable()
    {
        for (int i = 0; i < this.listOfChild.Count; i++)
        {
            GameObject.Destroy(this.listOfChild[i]);
        }

        this.listOfChild.Clear();

        LoadWithdrawalHistory();
    }

    void LoadWithdrawalHistory()
    {
        Loading.Instance.Show("Loading..");
        var contextsConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        RestClient.Post<BaseResponse<List<WithdrawalHistoryData>>>(new RequestHelper
        {
            Uri = contextsConfigs.apiUrl + "withdrawl_history",
            SimpleForm = new System.Collections.Generic.Dictionary<string, string> {
                { "token", GameDefaults.AUTH_KEY },
            },
            EnableDebug = true
        }).Then(response => {

            if ((Status)response.status == Status.Success)
            {
                this.dataItem = response.data;
                // Reversing in place flips the server order, so the last returned record binds to
                // the first row.
                this.dataItem.Reverse();

                if (this.dataItem.Count > 0)
                {
                    // count is the smaller of records and rows: with 5 records and 3 rows, 3 are
                    // bound here and 2 rows instantiated below.
                    int count = this.dataItem.Count < this.WithdrwalElements.Count ? this.dataItem.Count : this.WithdrwalElements.Count;
                    int i = 0;

                    for (; i < count; i++)
                    {
                        this.WithdrwalElements[i].Bind(this.dataItem[i]);
                    }

                    for (; i < this.dataItem.Count; i++)
                    {
                        // Passing true keeps the prefab's world transform under the new parent, so
                        // the scale is reset to one right after.
                        GameObject instance = GameObject.Instantiate(this.WithdrwalPrefab, this.WithdrwalParent, true);
                        instance.transform.localScale = Vector3.one;
                        instance.SetActive(true);

                        this.listOfChild.Add(instance);

                        WithdrawalRecords row = instance.GetComponent<WithdrawalRecords>();
                        this.WithdrwalElements.Add(row);
                        this.WithdrwalElements[i].Bind(this.dataItem[i]);
                    }

                    // Rows remain here only when records are fewer than rows: 2 records and 4 rows
                    // hides rows 2 and 3.
                    for (; i < this.WithdrwalElements.Count; i++)
                    {
                        this.WithdrwalElements[i].Parent.SetActive(false);
                    }
                }
                else
                {
                    foreach (var d in this.WithdrwalElements)
                    {
                        d.Parent.SetActive(false);
                    }
                }
            }
        }).Catch(err => {
            Debug.LogError(err.Message);

        });
        // Runs as soon as the request is sent, before the response callbacks fire.
        Loading.Instance.Hide();
    }

    public void OnDisable()
    {
        foreach (var d in this.WithdrwalElements)
        {
            GameObject.Destroy(d.gameObject);
        }

        this.WithdrwalElements.Clear();
    }
}
