/*
 * Shows one withdrawal history entry in a row. Bind passes created_at through
 * ExtensionMethods.FromUnixTime to build a two-line day and month label and a short time,
 * localizes the upper-cased mode, and for the status codes A, P, PRO and R sets a rupee-prefixed
 * amount, a localized status word and matching colors, with PRO reusing the pending colors.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class WithdrawalRecords : MonoBehaviour
{
    public GameObject Parent;

    public TextMeshProUGUI textDate;
    public TextMeshProUGUI textTime;
    public TextMeshProUGUI textMode;
    public Text textStatus;
    public Text textAmount;


    public void Bind(WithdrawalHistoryData data)
    {
        var amount = data.amount;
        var mode = LocalizeFontManager.Instance.GetStringFor((data.mode).ToUpper());
        var time = data.created_at;
        Debug.LogError("==> " + time);

        // "dd\nMMM" puts the two-digit day on one line and the abbreviated month name below it;
        // "t" below is the current culture's short time pattern.
        var date = ExtensionMethods.FromUnixTime(time).ToString("dd\nMMM");
        var shortTime = ExtensionMethods.FromUnixTime(time).ToString("t");

        // A status matching no case leaves the amount and status texts and colors as an earlier
        // Bind on this reused row set them.
        switch (data.status)
        {
            case "A":
                this.textAmount.text = "₹"+amount;
                this.textStatus.text = LocalizeFontManager.Instance.GetStringFor("Accept");
                this.textAmount.TextColorAccept();
                this.textStatus.TextColorAccept();
                break;

            case "P":
                this.textAmount.text = "₹" + amount;
                this.textStatus.text = LocalizeFontManager.Instance.GetStringFor("Pending");
                this.textAmount.TextColorPending();
                this.textStatus.TextColorPending();
                break;

            case "PRO":
                this.textAmount.text = "₹" + amount;
                this.textStatus.text = LocalizeFontManager.Instance.GetStringFor("Processing");
                this.textAmount.TextColorPending();
                this.textStatus.TextColorPending();
                break;

            case "R":
                this.textAmount.text = "₹" + amount;
                this.textStatus.text = LocalizeFontManager.Instance.GetStringFor("Reject");
                this.textAmount.TextColorReject();
                this.textStatus.TextColorReject();
                break;
        }
        this.textMode.text = (mode);
        this.textDate.text = (date);
        this.textTime.text = (shortTime);
    }
}
