using Firebase;
using Firebase.Extensions;
using Firebase.Messaging;
using UnityEngine;

/// <summary>
/// Starts Firebase and keeps the push (FCM) registration token, which login and sign-up send as the
/// device's push id.
/// </summary>
public class InitializeFirebase : Singleton<InitializeFirebase>
{
    private bool _listening;

    /// <summary>
    /// Empty until Firebase has handed out a token.
    /// </summary>
    public string Token { get; private set; } = "";

    private void Start()
    {
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsFaulted || task.Result != DependencyStatus.Available)
            {
                Debug.LogError("InitializeFirebase : Firebase is not available");
                return;
            }

            FirebaseMessaging.TokenReceived += OnTokenReceived;
            _listening = true;
        });
    }

    private void OnDestroy()
    {
        if (_listening)
        {
            FirebaseMessaging.TokenReceived -= OnTokenReceived;
        }
    }

    private void OnTokenReceived(object sender, TokenReceivedEventArgs e)
    {
        Token = e.Token;
    }

    /// <summary>
    /// Stores the token again as the push id; logout calls this after PlayerPrefs.DeleteAll has
    /// wiped it. Nothing is stored while no token is known.
    /// </summary>
    public void Set_FireBaseToken()
    {
        if (!string.IsNullOrEmpty(Token))
        {
            GameDefaults.PUSHID = Token;
        }
    }
}
