/*
 * Checks that a phone number was entered, then signs out of AuthManager and starts phone
 * verification with the number prefixed by +91.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginWithPhoneNumber : MonoBehaviour
{
    public InputField PhoneNumberInput;

    public Button loginButton;

    public void OnLoginClick()
    {
        if (string.IsNullOrEmpty(PhoneNumberInput.text.ToUpper()))
        {
            Toast.Instance.ShowError("Enter Mobile Number..");
            return;
        }

        Login();
    }

    private void Login()
    {
        Singleton<AuthManager>.Instance.SignOut();
        // The country prefix and a space are added here, so the field should hold only the local
        // digits.
        string phoneNumber = "+91 " + PhoneNumberInput.text;
        Debug.LogError("Number :::: " + phoneNumber);
        Singleton<AuthManager>.Instance.VerifyPhoneNumber(phoneNumber);
    }
}
