/*
 * Signs the player out: clears the stored token and preferences, signs out of authentication,
 * closes the network connection and returns to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoutHandler : MonoBehaviour
{
    void Start()
    {
    }

    public void Action_LogOut()
    {
        GameDefaults.AUTH_KEY = "";
        // The language index is read before DeleteAll and written back after it, so the chosen
        // language survives logout. introScreen is likewise written after the wipe, so it is 1
        // after logout.
        int languageIndex = PlayerPrefs.GetInt("LocalizeIndex", 0);
        PlayerPrefs.DeleteAll();
        Singleton<InitializeFirebase>.Instance.Set_FireBaseToken();
        Singleton<AuthManager>.Instance.SignOut();
        Contexts.sharedInstance.network.connection.value.Disconnect();
        PlayerPrefs.SetInt("introScreen", 1);
        PlayerPrefs.SetInt("LocalizeIndex", languageIndex);
        Debug.LogError("Sign-out ==> language index : " + languageIndex.ToString() + " :: " + PlayerPrefs.GetInt("LocalizeIndex", 0).ToString());
        SceneManager.LoadScene(0);
    }
}
