/*
 * Loads the player's transaction history from transactions_history once, on Start, and lists it as
 * MyTransactionRecords rows under TransParent. On a success status the list is reversed and
 * existing rows are rebound. Missing rows are created from TransPrefab with a View button, and
 * surplus rows are hidden. A row's button opens RecordDetailUI for the record at that row's index.
 */
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using Proyecto26;

public class MyTransactionDialog : MonoBehaviour
{
    public Transform TransParent;
    public GameObject TransPrefab,RecordDetailUI;

    public List<MyTransactionRecords> TransacationElements;

    [SerializeField]
    private List<TransactionDetail> TransactionRecord;

    void Start()
    {
        LoadTransactions();
    }

    void LoadTransactions()
    {
        Loading.Instance.Show("Loading..");

        var connectionconfigs = Contexts.sharedInstance.network.connectionConfigs.value;

        RestClient.Post<BaseResponse<List<TransactionDetail>>>(new RequestHelper
        {
            Uri = connectionconfigs.apiUrl + "transactions_history",
            SimpleForm = new Dictionary<string, string>
            {
                { "token" ,GameDefaults.AUTH_KEY },
            },
            EnableDebug = true
        }).Then(response =>
        {
            // The overlay is hidden before the status is checked, so it closes for any status; a
            // failed status leaves the rows as they were.
            Loading.Instance.Hide();

            if ((Status)response.status == Status.Success)
            {
                TransactionRecord = response.data;
                // The list is reversed in place. Row indexes refer to this reversed order, and
                // Action_TransDetail_Open relies on that.
                TransactionRecord.Reverse();

                if (TransactionRecord.Count > 0)
                {
                    // Rows are reused up to the smaller count; with 10 records and 4 rows, 6 new
                    // rows are added, and with 2 records and 4 rows, the last 2 are hidden.
                    int maxVal = TransactionRecord.Count < TransacationElements.Count ? TransactionRecord.Count : TransacationElements.Count;

                    int index = 0;

                    for (; index < maxVal; index++)
                    {
                        TransacationElements[index].Bind(TransactionRecord[index]);
                    }
                    for (; index < TransactionRecord.Count; index++)
                    {
                        GameObject child = Instantiate(TransPrefab, TransParent, true);
                        child.transform.localScale = Vector3.one;
                        child.SetActive(true);
                        var item = child.GetComponent<MyTransactionRecords>();
                        TransacationElements.Add(item);
                        // RemoveAllListeners clears listeners added from code; listeners set in
                        // the Inspector on the prefab stay.
                        item.btnView.onClick.RemoveAllListeners();
                        // Each row gets its own copy of index, because the lambda would otherwise
                        // capture the loop variable and see its final value.
                        int rowIndex = index;
                        item.btnView.onClick.AddListener(() => Action_TransDetail_Open(rowIndex));
                        TransacationElements[index].Bind(TransactionRecord[index]);
                    }
                    for (; index < TransacationElements.Count; index++)
                    {
                        TransacationElements[index].Parent.SetActive(false);
                    }
                } else
                    foreach (var item in TransacationElements)
                    item.Parent.SetActive(false);
            }
        }).Catch(err =>
        {
            Loading.Instance.Hide();
            Debug.LogError(err.Message);
            Toast.Instance.ShowError(err.Message);
        });
    }


    void Action_TransDetail_Open(int id)
    {
        RecordDetailUI.SetActive(true);
        // id is a row index into the current TransactionRecord list, so row 3 opens
        // TransactionRecord[3].
        RecordDetailUI.GetComponent<TrasnsactionDetails>().setData(TransactionRecord[id]);
    }
}



/// <summary>
/// All fields are strings as sent by the server; txn_amount is parsed to a float when a row is
/// bound.
/// </summary>
[System.Serializable]
public class TransactionDetail
{
    public string status;
    public string txn_amount;
    public string txn_win_amount;
    public string txn_main_amount;
    public string txn_type;
    public string payment_mode;
    public string created_at;
    public string extra_Cash;
}
