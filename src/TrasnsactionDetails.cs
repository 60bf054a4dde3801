/*
 * Fills one transaction row from a TransactionDetail: a localized label for the type code, four
 * rupee amounts coloured by sign, and a localized, coloured status. Each amount string is parsed
 * with the invariant culture. Zero shows as ₹0 in white, a positive amount in the success colour
 * and a negative one in red. Type and status codes not listed leave their text as it was.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TrasnsactionDetails : MonoBehaviour
{
    public Text txttransType;
    public Text txttransStatus;
    public Text txttrnasamount;
    public Text txttransmainamount;
    public Text txttranswinamount;
    public Text txttransextraamount;

    public void setData(TransactionDetail data)
    {
        // Each known code maps to a localization key; any other code leaves the type text as it
        // was.
        if (data.txn_type == "A")
        {
            txttransType.text = LocalizeFontManager.Instance.GetStringFor("ADMIN");
        }
        else if (data.txn_type == "G")
        {
            txttransType.text = LocalizeFontManager.Instance.GetStringFor("GAME");
        }
        else if (data.txn_type == "P")
        {
            txttransType.text = LocalizeFontManager.Instance.GetStringFor("PAYTM");
        }
        else if (data.txn_type == "REF")
        {
            txttransType.text = LocalizeFontManager.Instance.GetStringFor("REFERRAL");
        }
        else if (data.txn_type == "B")
        {
            txttransType.text = LocalizeFontManager.Instance.GetStringFor("BONUS");
        }
        else if (data.txn_type == "R")
        {
            txttransType.text = LocalizeFontManager.Instance.GetStringFor("REFUND");
        }
        else if (data.txn_type == "O")
        {
            txttransType.text = LocalizeFontManager.Instance.GetStringFor("OTHER");
        }

        // The type text is always white, whatever the code.
        txttransType.color = Color.white;

        // float.Parse throws on empty or non-numeric strings; the server's amounts use a dot as the
        // decimal separator on every device.
        if (float.Parse(data.txn_amount, CultureInfo.InvariantCulture) == 0)
        {
            // Zero is written as the literal ₹0 rather than formatted from the value.
            txttrnasamount.text = "₹0";
            txttrnasamount.color = Color.white;
        }
        else if (float.Parse(data.txn_amount, CultureInfo.InvariantCulture) > 0)
        {
            // The parsed float is turned back into text with the current culture, so 12.5 shows as
            // ₹12.5, or as ₹12,5 where the comma is the decimal mark.
            txttrnasamount.text = "₹" + float.Parse(data.txn_amount, CultureInfo.InvariantCulture);
            // TryParseHtmlString turns the hex text into the success colour that all positive
            // amounts and the Success status share.
            ColorUtility.TryParseHtmlString("#24B724", out Color successColor);
            txttrnasamount.color = successColor;
        }
        else
        {
            // Negative values keep their sign after the symbol, so -50 shows as ₹-50.
            txttrnasamount.text = "₹" + float.Parse(data.txn_amount, CultureInfo.InvariantCulture);
            txttrnasamount.color = Color.red;
        }

        //Main Amount
        if (float.Parse(data.txn_main_amount, CultureInfo.InvariantCulture) == 0)
        {
            // The main, winning and extra amounts each repeat the zero, positive and negative
            // cases of the transaction amount.
            txttransmainamount.text = "₹0";
            txttransmainamount.color = Color.white;
        }
        else if (float.Parse(data.txn_main_amount, CultureInfo.InvariantCulture) > 0)
        {
            txttransmainamount.text = "₹" + float.Parse(data.txn_main_amount, CultureInfo.InvariantCulture);
            ColorUtility.TryParseHtmlString("#24B724", out Color successColor);
            txttransmainamount.color = successColor;
        }
        else
        {
            txttransmainamount.text = "₹" + float.Parse(data.txn_main_amount, CultureInfo.InvariantCulture);
            txttransmainamount.color = Color.red;
        }

        //Winning Amount
        if (float.Parse(data.txn_win_amount, CultureInfo.InvariantCulture) == 0)
        {
            txttranswinamount.text = "₹0";
            txttranswinamount.color = Color.white;
        }
        else if (float.Parse(data.txn_win_amount, CultureInfo.InvariantCulture) >= 0)
        {
            // The >= 0 test matches only positive values here, since the first branch already took
            // zero.
            txttranswinamount.text = "₹" + float.Parse(data.txn_win_amount, CultureInfo.InvariantCulture);
            ColorUtility.TryParseHtmlString("#24B724", out Color successColor);
            txttranswinamount.color = successColor;
        }
        else
        {
            txttranswinamount.text = "₹" + float.Parse(data.txn_win_amount, CultureInfo.InvariantCulture);
            txttranswinamount.color = Color.red;
        }

        //Extra Winning amount
        if (float.Parse(data.extra_Cash, CultureInfo.InvariantCulture) == 0)
        {
            txttransextraamount.text = "₹0";
            txttransextraamount.color = Color.white;
        }
        else if (float.Parse(data.extra_Cash, CultureInfo.InvariantCulture) >= 0)
        {
            txttransextraamount.text = "₹" + float.Parse(data.extra_Cash, CultureInfo.InvariantCulture);
            ColorUtility.TryParseHtmlString("#24B724", out Color successColor);
            txttransextraamount.color = successColor;
        }
        else
        {
            txttransextraamount.text = "₹" + float.Parse(data.extra_Cash, CultureInfo.InvariantCulture);
            txttransextraamount.color = Color.red;
        }

        // Status codes S, P, F, C and FL map to localized labels. Pending is yellow, and Failed,
        // Cancelled and Flagged are red. Any other code leaves the text and colour unchanged.
        if (data.status== "S") {
            txttransStatus.text = LocalizeFontManager.Instance.GetStringFor("Success");
            ColorUtility.TryParseHtmlString("#24B724", out Color successColor);
            txttransStatus.color = successColor;
        }
        else if (data.status == "P") {
            txttransStatus.text = LocalizeFontManager.Instance.GetStringFor("Pending");
            txttransStatus.color = Color.yellow;
        }
        else if (data.status == "F") {
            txttransStatus.text = LocalizeFontManager.Instance.GetStringFor("Failed");
            txttransStatus.color = Color.red;
        }
        else if (data.status == "C") {
            txttransStatus.text = LocalizeFontManager.Instance.GetStringFor("Cancelled");
            txttransStatus.color = Color.red;
        }
        else if (data.status == "FL") {
            txttransStatus.text = LocalizeFontManager.Instance.GetStringFor("Flagged");
            txttransStatus.color = Color.red;
        }
    }
}
