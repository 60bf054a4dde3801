/*
 * Binds one transaction to a row: its time becomes date and time text, and its signed amount is
 * shown in an accept or reject colour.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

[System.Serializable]
public class MyTransactionRecords : MonoBehaviour
{
    public GameObject Parent;
    public Text txtCreditDebit;
    public TMPro.TextMeshProUGUI textDate;
    public TMPro.TextMeshProUGUI textTime;

    public Button btnView;

    public void Bind(TransactionDetail data)
    {
        DateTime datetime = ExtensionMethods.FromUnixTime(data.created_at);
        // "dd\nMMM" puts the day above the abbreviated month name; "t" is the current culture's
        // short time pattern.
        string date = datetime.ToString("dd\nMMM");
        string time = datetime.ToString("t");

        textDate.text = date;
        textTime.text = time;

        txtCreditDebit.text = "₹" + float.Parse(data.txn_amount, CultureInfo.InvariantCulture);

        // Zero counts as accepted; only negative amounts get the reject colour.
        if (float.Parse(data.txn_amount, CultureInfo.InvariantCulture) >= 0)
            Extensions.TextColorAccept(txtCreditDebit);
        else
            Extensions.TextColorReject(txtCreditDebit);
    }
}
