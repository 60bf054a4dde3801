/*
 * Drives the OTP panel. Show opens it, displays a masked phone number and starts a 60-second
 * countdown on the disabled resend button. OnCodeSubmit passes a non-empty code to AuthManager.
 * The countdown runs by invoking OtpTimerUpdate once a second until it re-enables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmsVerification : MonoBehaviour
{
    public static SmsVerification Instance;
    public GameObject panel;
    public InputField codeInput;
    public Button btnOtpResend;
    public Text otp_messate_txt;
    public InputField PhoneNumberInput;
    private int timerCount;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        panel.SetActive(false);
    }

    public void Show()
    {
        if (IsInvoking("OtpTimerUpdate"))
        {
            CancelInvoke("OtpTimerUpdate");
        }

        panel.SetActive(true);
        // The phone field needs at least five characters, or Substring throws; 1234567890 shows as
        // 12345xxxxx.
        string firstDigits = PhoneNumberInput.text.Substring(0, 5);
        otp_messate_txt.text = "Code is sent to " + firstDigits + "xxxxx";
        timerCount = 0;
        Otp_RendTimer();
    }

    public void Hide()
    {
        CancelInvoke("OtpTimerUpdate");
        panel.SetActive(false);
    }

    private void Otp_RendTimer()
    {
        CancelInvoke("OtpTimerUpdate");
        btnOtpResend.interactable = false;
        btnOtpResend.GetComponentInChildren<Text>().fontSize = 17;
        btnOtpResend.GetComponentInChildren<Text>().text = "RESEND (60)";
        InvokeRepeating("OtpTimerUpdate", 0f, 1f);
    }

    private void OtpTimerUpdate()
    {
        // The label is written before the count increments: the first tick shows 60 and the
        // sixtieth shows 1, after which timerCount reaches 60 and the button unlocks.
        btnOtpResend.GetComponentInChildren<Text>().text = "RESEND (" + (60 - timerCount) + ")";
        timerCount++;
        if (timerCount < 60)
        {
            return;
        }

        CancelInvoke("OtpTimerUpdate");
        btnOtpResend.interactable = true;
        btnOtpResend.GetComponentInChildren<Text>().fontSize = 20;
        btnOtpResend.GetComponentInChildren<Text>().text = "RESEND";
    }

    public void OnCodeSubmit()
    {
        if (string.IsNullOrEmpty(codeInput.text))
        {
            Toast.Instance.ShowError("Enter code!!");
            return;
        }

        Singleton<AuthManager>.Instance.VerifyReceivedPhoneCode(codeInput.text);
    }
}
