/*
 * Profile dialog that shows an Apple login button when the platform supports it and no Apple
 * provider is linked. It shows a Facebook button unless Facebook is linked and picks a title to
 * match. On logout it signs out, disconnects the network connection, then loads the "Login" scene
 * in that order.
 */
using UnityEngine;
using AppleAuth;
using UnityEngine.SceneManagement;
using TMPro;

public class ProfileDialog : MonoBehaviour
{
    public TextMeshProUGUI dialogTitleText;
    public GameObject facebookLoginButton;
    public GameObject appleLoginButton;

    private void OnEnable()
    {
        appleLoginButton.SetActive(AppleAuthManager.IsCurrentPlatformSupported && !Singleton<AuthManager>.Instance.HasAppleProvider);
        facebookLoginButton.SetActive(!Singleton<AuthManager>.Instance.HasFacebookProvider);

        dialogTitleText.SetText(Singleton<AuthManager>.Instance.HasFacebookProvider ? "Logout to switch other account!" : "Login by Facebook & invite your friends to play!");
    }

    /// <summary>
    /// Also lets logout be triggered from the component's context menu in the editor.
    /// </summary>
    [ContextMenu("Logout")]
    public void OnLogoutClick()
    {
        Singleton<AuthManager>.Instance.SignOut();
        Contexts.sharedInstance.network.connection.value.Disconnect();
        SceneManager.LoadScene("Login");
    }
}
