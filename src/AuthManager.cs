using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Auth;
using Firebase.Extensions;
using UnityEngine;

/// <summary>
/// The game's wrapper of Firebase Auth: guest and phone sign-in, linking a phone number to the
/// signed-in account, ID tokens and sign-out. A successful sign-in is reported only through
/// OnAuthStateChangedEvent, which LoginManager follows; failures hide the loading overlay and show a
/// toast.
/// </summary>
public class AuthManager : Singleton<AuthManager>
{
    private const string AppleProviderId = "apple.com";

    /// <summary>
    /// How long Firebase may try to read the SMS by itself; the same 60 s as the resend countdown.
    /// </summary>
    private const uint PhoneAutoVerifyTimeOutMs = 60000;

    private static Action _authStateChanged;
    private static readonly List<Action> NewHandlers = new List<Action>();

    private FirebaseAuth _auth;
    private string _verificationId;
    private string _verificationPhoneNumber;
    private ForceResendingToken _forceResendingToken;

    /// <summary>
    /// Raised on the main thread on every sign-in and sign-out. Like FirebaseAuth.StateChanged, a new
    /// handler also hears the current state once on the next frame, so a login scene that subscribes
    /// while a user is already signed in carries on. Subscribing makes the manager if none exists.
    /// </summary>
    public static event Action OnAuthStateChangedEvent
    {
        add
        {
            _authStateChanged += value;
            NewHandlers.Add(value);
            var instance = Instance;
        }
        remove
        {
            _authStateChanged -= value;
            NewHandlers.Remove(value);
        }
    }

    private FirebaseAuth Auth
    {
        get
        {
            if (_auth == null)
            {
                _auth = FirebaseAuth.DefaultInstance;
                _auth.StateChanged += OnFirebaseStateChanged;
            }

            return _auth;
        }
    }

    /// <summary>
    /// Null while signed out.
    /// </summary>
    public FirebaseUser CurrentUser => Auth.CurrentUser;

    public bool HasAppleProvider => HasProvider(AppleProviderId);

    public bool HasFacebookProvider => HasProvider(FacebookAuthProvider.ProviderId);

    private void Start()
    {
        // Registers with Firebase before any sign-in is asked for.
        var auth = Auth;
    }

    private void Update()
    {
        if (NewHandlers.Count == 0) return;
        var handlers = NewHandlers.ToArray();
        NewHandlers.Clear();
        foreach (var handler in handlers)
        {
            handler();
        }
    }

    private void OnDestroy()
    {
        if (_auth != null)
        {
            _auth.StateChanged -= OnFirebaseStateChanged;
        }
    }

    private void OnFirebaseStateChanged(object sender, EventArgs e)
    {
        _authStateChanged?.Invoke();
    }

    /// <summary>
    /// The signed-in user's ID token, or an empty string when nobody is signed in or the token
    /// cannot be had; the task never faults, so callers can read Result directly.
    /// </summary>
    public Task<string> TokenAsync(bool forceRefresh = false)
    {
        var user = CurrentUser;
        if (user == null)
        {
            return Task.FromResult("");
        }

        return user.TokenAsync(forceRefresh).ContinueWith(task =>
        {
            if (task.Status == TaskStatus.RanToCompletion)
            {
                return task.Result ?? "";
            }

            Debug.LogError("AuthManager : token failed : " + ErrorMessage(task));
            return "";
        }, TaskContinuationOptions.ExecuteSynchronously);
    }

    public void SignOut()
    {
        _verificationId = null;
        Auth.SignOut();
    }

    public void LoginWithGuest(string name)
    {
        Auth.SignInAnonymouslyAsync().ContinueWithOnMainThread(task =>
        {
            if (Failed(task)) return;
            // The guest name becomes the account's display name.
            task.Result.User.UpdateUserProfileAsync(new UserProfile { DisplayName = name });
        });
    }

    /// <summary>
    /// Sends a code to the number; when it is sent the code screen opens. The code is then checked by
    /// VerifyReceivedPhoneCode, or the SMS is read automatically where the platform can do that.
    /// Asking again for the same number counts as a resend.
    /// </summary>
    public void VerifyPhoneNumber(string phoneNumber)
    {
        var options = new PhoneAuthOptions
        {
            PhoneNumber = phoneNumber,
            TimeoutInMilliseconds = PhoneAutoVerifyTimeOutMs,
            ForceResendingToken = phoneNumber == _verificationPhoneNumber ? _forceResendingToken : null
        };
        _verificationPhoneNumber = phoneNumber;

        PhoneAuthProvider.GetInstance(Auth).VerifyPhoneNumber(options,
            credential => SignInOrLinkPhone(credential),
            error => ShowError(error),
            (verificationId, forceResendingToken) =>
            {
                _verificationId = verificationId;
                _forceResendingToken = forceResendingToken;
                if (Loading.Instance != null) Loading.Instance.Hide();
                if (SmsVerification.Instance != null) SmsVerification.Instance.Show();
            },
            verificationId => _verificationId = verificationId);
    }

    public void VerifyReceivedPhoneCode(string code)
    {
        if (string.IsNullOrEmpty(_verificationId))
        {
            ShowError("Request a verification code first.");
            return;
        }

        if (Loading.Instance != null) Loading.Instance.Show("Verifying code..");
        SignInOrLinkPhone(PhoneAuthProvider.GetInstance(Auth).GetCredential(_verificationId, code));
    }

    /// <summary>
    /// Signed out, the phone signs in (the login flow). Signed in, the phone is linked to the
    /// account and the phone number dialog finishes its update.
    /// </summary>
    private void SignInOrLinkPhone(Credential credential)
    {
        var user = CurrentUser;
        if (user == null)
        {
            Auth.SignInWithCredentialAsync(credential).ContinueWithOnMainThread(task =>
            {
                if (Failed(task)) return;
                _verificationId = null;
            });
            return;
        }

        user.LinkWithCredentialAsync(credential).ContinueWithOnMainThread(task =>
        {
            if (Failed(task)) return;
            _verificationId = null;
            if (SmsVerification.Instance != null) SmsVerification.Instance.Hide();
            if (PhoneNumberUpdateDialog.Instance != null) PhoneNumberUpdateDialog.Instance.LinkDone();
        });
    }

    /// <summary>
    /// Google, Facebook and Apple accounts need the provider's own sign-in SDK to hand out the token
    /// that Firebase exchanges for a credential; Apple's SDK is not part of this build.
    /// </summary>
    public void LoginWithGoogle()
    {
        Google.GoogleSignIn.SignInAsync().ContinueWithOnMainThread(token => SignInWith(GoogleAuthProvider.GetCredential(token.Result, null)));
    }

    public void LoginWithFacebook()
    {
        Facebook.FacebookLogin.LogInAsync().ContinueWithOnMainThread(token => SignInWith(FacebookAuthProvider.GetCredential(token.Result)));
    }

    private void SignInWith(Credential credential)
    {
        Auth.SignInWithCredentialAsync(credential).ContinueWithOnMainThread(task => Failed(task));
    }

    public void LoginWithApple()
    {
        ProviderUnavailable("Apple");
    }

    public void LinkFacebook()
    {
        Facebook.FacebookLogin.LogInAsync().ContinueWithOnMainThread(token => CurrentUser.LinkWithCredentialAsync(FacebookAuthProvider.GetCredential(token.Result)).ContinueWithOnMainThread(task => Failed(task)));
    }

    public void LinkWithApple()
    {
        ProviderUnavailable("Apple");
    }

    private void ProviderUnavailable(string provider)
    {
        ShowError(provider + " sign-in is not available on this device.");
    }

    private bool HasProvider(string providerId)
    {
        var user = CurrentUser;
        return user != null && user.ProviderData.Any(info => info.ProviderId == providerId);
    }

    /// <summary>
    /// True after showing the error when the task faulted or was cancelled.
    /// </summary>
    private bool Failed(Task task)
    {
        if (task.Status == TaskStatus.RanToCompletion) return false;
        ShowError(ErrorMessage(task));
        return true;
    }

    private static string ErrorMessage(Task task)
    {
        return task.Exception != null ? task.Exception.GetBaseException().Message : "Sign-in was cancelled.";
    }

    private void ShowError(string message)
    {
        Debug.LogError("AuthManager : " + message);
        if (Loading.Instance != null) Loading.Instance.Hide();
        if (Toast.Instance != null) Toast.Instance.ShowError(message);
    }
}
