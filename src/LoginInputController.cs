/*
 * Drives the login screen's buttons. Each provider button shows a loading message and hands off to
 * AuthManager, the guest path first requires a non-blank name, and Escape quits with a click
 * sound. A static connectivity event, subscribed only while enabled, writes an offline notice into
 * the status text.
 */
using TMPro;
using UnityEngine;

public class LoginInputController : MonoBehaviour
{
    public TextMeshProUGUI statusText;
    public TMP_InputField guestNameInputField;
    public GameObject appleLoginButton;

    void Awake()
    {
        // The Apple button is hidden on platforms the Apple auth plugin reports as unsupported.
        appleLoginButton.SetActive(AppleAuth.AppleAuthManager.IsCurrentPlatformSupported);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGame();
        }
    }
    public void OnLoginWithAppleClick()
    {
        Loading.Instance.Show("Signing with apple...");
        AuthManager.Instance.LoginWithApple();
    }    
    
    public void OnLoginWithFacebookClick()
    {
        Loading.Instance.Show("Signing with facebook...");
        AuthManager.Instance.LoginWithFacebook();
    }

    public void OnLoginWithGoogleClick()
    {
        Loading.Instance.Show("Signing with google...");
        AuthManager.Instance.LoginWithGoogle();
    }

    public void OnLoginWithAnonymousClick()
    {
        if (string.IsNullOrWhiteSpace(guestNameInputField.text))
        {
            Toast.Instance.ShowError("Enter valid guest name");
            return;
        }
        
        Loading.Instance.Show("Signing with guest...");
        // The name is passed as typed, including any surrounding spaces; only all-blank input is
        // rejected.
        AuthManager.Instance.LoginWithGuest(guestNameInputField.text);
    }

    public void ExitGame()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
        Application.Quit();
    }

    void OnEnable()
    {
        InternetConnectivityChecker.ConnectivityChangeEvent += OnConnectivityChange;
    }

    void OnDisable()
    {
        InternetConnectivityChecker.ConnectivityChangeEvent -= OnConnectivityChange;
    }

    void OnConnectivityChange(object sender, ConnectivityEventArgs e)
    {
        // When connected the text stays empty, which clears any earlier notice; when offline it
        // becomes the message plus a trailing newline.
        string text = "";
        if (!e.IsConnected)
            text = "No internet connection!!";

        if (!string.IsNullOrEmpty(text))
            text += "\n";
        statusText.SetText(text);
    }
}
