/*
 * Gates the withdrawal screen behind KYC checks on the bank button: a trimmed phone number shorter
 * than 10 characters raises an alert that opens PhoneNumberDialog, PanStatus and BankStatus both
 * Verified open WithdrawalUI, and anything else alerts and opens AccountVerificationUI.
 */
using UnityEngine;

public class WithdrawalUIDialog : MonoBehaviour
{
    public GameObject AccountVerificationUI;
    public GameObject WithdrawalUI;
    public GameObject PhoneNumberDialog;
    public void onBankButtonClick()
    {
        if (ProfileData.PhoneNumber.Trim().Length < 10)
        {
            AlertDialog.Instance.Show("KYC", "Phone number required for Withdraw. First submit phone number.", () =>
            {
                this.PhoneNumberDialog.SetActive(true);
            });

            return;
        }

        if (ProfileData.PanStatus == (int)Utility.Verification.Verified && ProfileData.BankStatus == (int)Utility.Verification.Verified)
        {
            this.WithdrawalUI.SetActive(true);
        }
        else
        {
            AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("KYC"), LocalizeFontManager.Instance.GetStringFor("Your kyc is pending"), () =>
            {
                this.AccountVerificationUI.SetActive(true);
            });
        }
    }
}
