/*
 * Collects a withdrawal amount, checks it against the winning balance and the per-request limits,
 * and posts a bank withdrawal request to the server. The tap handler starts a coroutine that
 * validates the amount, disables the button, logs analytics and sends the form. The response
 * callbacks re-enable the button and show the outcome.
 */
using System.Collections;
using Firebase.Analytics;
using Proyecto26;
using UnityEngine;
using UnityEngine.UI;

public class BankTransferDialog : MonoBehaviour
{
    public InputField inpbankamount;
    public Text txtWithrawaBankInfo;
    public Button withdrawButton;

    void OnEnable()
    {
        // Each opening of the dialog starts with an empty amount.
        inpbankamount.text = "";
    }

    public void OnWithDrawClick()
    {
        StartCoroutine(Withdrwal_Bank_Proccess());
    }

    IEnumerator Withdrwal_Bank_Proccess()
    {
        yield return null;

        if (string.IsNullOrEmpty(inpbankamount.text))
        {
            AlertDialog.Instance.Show("Alert", "Please fill all the details", () => { });
            yield break;
        }

        // Passes only when the winning balance is at least 50, the amount does not exceed it, and
        // the amount is a whole number from 50 to 1000. For example, a balance of 300 accepts 200
        // and rejects 500. The amount must parse as an integer: int.Parse throws on input such as
        // 75.5, which ends the coroutine before any request.
        if (ProfileData.WinWallet < 50f || ProfileData.WinWallet < float.Parse(inpbankamount.text) || int.Parse(inpbankamount.text) < 50 || int.Parse(inpbankamount.text) > 1000)
        {
            AlertDialog.Instance.Show("Alert", "Your winning balance must be greater than ₹50 and you can withdraw up to ₹1000 at a time.", () => { });
            yield break;
        }

        // Disabled until the server answers or the request fails, so a double tap cannot place two
        // requests.
        withdrawButton.enabled = false;

        FirebaseAnalytics.LogEvent("withdraw_initiated", "Type", "Bank");
        WWWForm form = new WWWForm();

        form.AddField("token", GameDefaults.AUTH_KEY);
        // The amount is sent as typed, not as the parsed number.
        form.AddField("amount", inpbankamount.text);
        form.AddField("payment_type", "bank");
        form.AddField("mobile_no", "");

        ConnectionConfigs connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        RestClient.Post<BaseResponse<string>>(new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "withdrawal_request",
            FormData = form,
            EnableDebug = true
        }).Then(response =>
        {
            // Re-enabled on any server answer, so the user can try again after a failure message.
            withdrawButton.enabled = true;
            if ((Status)response.status == Status.Success)
            {
                if ((Status)response.status == Status.Success)
                {
                    FirebaseAnalytics.LogEvent("withdraw_placed", "Type", "Bank");
                    // The dialog closes only when the user dismisses the success alert.
                    AlertDialog.Instance.Show("Alert", "Withdrawal request placed successfully.", () =>
                    {
                        gameObject.SetActive(false);
                    });
                    Loading.Instance.Hide();
                }
                else if (response.data == null || response.data == "" || response.data == " ")
                {
                    AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"), LocalizeFontManager.Instance.GetStringFor(response.message), () => { });
                }
                else
                {
                    FirebaseAnalytics.LogEvent("withdraw_failed", "Type", "Bank");
                    AlertDialog.Instance.Show("Alert", response.message, () =>
                    {
                        gameObject.SetActive(false);
                    });
                }
                Loading.Instance.Hide();
            }
            else
            {
                Debug.LogError(response.message);
                AlertDialog.Instance.Show("Failed", response.message, () => { });
            }
        }).Catch(err =>
        {
            Debug.LogError(err.Message);
            withdrawButton.enabled = true;
            Toast.Instance.ShowError(err.Message);
        });
        Loading.Instance.Hide();
    }
}
