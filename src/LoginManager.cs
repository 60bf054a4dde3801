/*
 * Runs the server login after Firebase sign-in. Each auth state change with a signed-in user
 * fetches an ID token and calls app_version to check the client build and the maintenance flag. It
 * then posts device details to firebase_login with the token as a bearer header. A firebase_login
 * status of 1 starts the socket login and 2 opens the sign-up panel; anything else, like a failed
 * check, ends in the Catch that hides loading and shows a toast. The token is kept in a field so
 * Login can repeat the firebase_login step later without the version check.
 */
using Firebase.Extensions;
using Proyecto26;
using RSG;
using System.Collections.Generic;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LoginManager : Singleton<LoginManager>
{
    public GameObject SignUP;

    public GameObject VersionUI, VersionFSLUI, UnderMaintanceUI;
    public Text txtUnderMaintMesssage;
    public Text txtVersionUpdateMesssage;
    public TextMeshProUGUI txtVersionUpdateTitle;
    public TextMeshProUGUI txtVersionUpdatButtonText;
    public GameObject IntroScreen1;

    /// <summary>
    /// Set while a login run is in flight so further auth events are ignored; each ending of the
    /// REST chain clears it again.
    /// </summary>
    bool _authenticating;
    /// <summary>
    /// Saved only after the version check passes, and read by Login, which depends on it already
    /// being set.
    /// </summary>
    Task<string> _tokenAsync;

    void OnEnable()
    {
        AuthManager.OnAuthStateChangedEvent += StateChanged;
    }

    void OnDisable()
    {
        AuthManager.OnAuthStateChangedEvent -= StateChanged;
    }

    void StateChanged()
    {
        // A second event during a run, or one with no signed-in user, does nothing.
        if (_authenticating) return;
        if (AuthManager.Instance.CurrentUser == null) return;
        _authenticating = true;
        Loading.Instance.Show("Connecting with server..");
        // The continuation runs on Unity's main thread, so the UI and toast calls inside it are
        // made from the thread Unity requires.
        AuthManager.Instance.TokenAsync(true).ContinueWithOnMainThread(tokenAsync =>
        {

            // A blank token stops here and resets the flag itself, since no REST call is made that
            // would clear it later.
            if (string.IsNullOrWhiteSpace(tokenAsync.Result))
            {
                _authenticating = false;
                Toast.Instance.ShowError("Some thing went wrong!");
                Loading.Instance.Hide();
                return;
            }
            Debug.LogError("FirebaseToken received");
            var contexts = Contexts.sharedInstance;
            var configs = contexts.network.connectionConfigs.value;
            Debug.LogError("Login ========> " + configs.apiUrl);
            GameDefaults.FireBaseToken = tokenAsync.Result;
            var request = new RequestHelper();
            // The client build number is compared against the server's Android version and sent
            // at login.
            request.Uri = configs.apiUrl + "app_version?token=" + tokenAsync.Result + "&app_version=" + GameDefaults.VERSION;
            request.EnableDebug = true;
            // Throwing inside a Then skips the rest of the chain and lands in the Catch below.
            // This is how the version, maintenance and status checks abort the login.
            RestClient.Get<BaseResponse<VersionData>>(request).Then(response =>
           {
               if (response.status == 0)
               {
                   throw new RequestException(response.message);
               }
               GameVersionController.Instance.SetData(response.data);
               // Example: a server version_code_android of 12 against build 10 shows the update
               // panel and aborts, and "Update available" also reaches the toast. Equal or lower
               // codes pass on.
               if (response.data.version_code_android > GameDefaults.VERSION)
               {
                   VersionUI.SetActive(true);
                   // Release note texts replace the panel's default texts only when the server
                   // sends non-empty values.
                   if (response.data.release_note != "")
                   {
                       txtVersionUpdateMesssage.text = response.data.release_note;
                   }
                   if (response.data.release_note_title != "")
                   {
                       txtVersionUpdateTitle.text = response.data.release_note_title;
                   }
                   if (response.data.release_note_button_text != "")
                   {
                       txtVersionUpdatButtonText.text = response.data.release_note_button_text;
                   }
                   throw new RequestException("Update available");
               }

               // Stored before the maintenance check, so Login can still use this token even if
               // this run stops for maintenance.
               _tokenAsync = tokenAsync;

               // Only the exact value "Y" counts as maintenance.
               if (response.data.undermaintenance == "Y")
               {
                   UnderMaintanceUI.SetActive(true);
                   if (response.data.note != "" && txtUnderMaintMesssage != null)
                   {
                       txtUnderMaintMesssage.text = response.data.note;
                   }
                   throw new RequestException("Under maintenance");
               }
               
               string platform = "Unknown";

               // The platform field is sent as "Android" whatever the runtime platform is.
               platform = "Android";
               
               string fcmToken = "ABC";
               // A cached push ID wins. Otherwise, on iOS or Android the token from
               // InitializeFirebase is read and cached in GameDefaults, and on other platforms the
               // literal "ABC" is sent.
               if (string.IsNullOrEmpty(GameDefaults.PUSHID))
               {
                   if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
                   {
                       fcmToken = InitializeFirebase.Instance.Token;
                       GameDefaults.PUSHID = InitializeFirebase.Instance.Token;
                   }
                   else
                   {
                       fcmToken = "ABC";
                   }
               }
               else
               {
                   fcmToken = GameDefaults.PUSHID;
               }

               var LoginRequest = new RequestHelper
               {
                   Uri = configs.apiUrl + "firebase_login",
                   SimpleForm = new Dictionary<string, string>()
                   {
                       {"deviceName", SystemInfo.deviceName},
                       {"deviceModel", SystemInfo.deviceModel},
                       {"os", SystemInfo.operatingSystem},
                       {"processorType", SystemInfo.processorType},
                       {"systemMemorySize", SystemInfo.systemMemorySize.ToString()},
                       {"app_version", GameDefaults.VERSION.ToString()},
                       {"platform", platform},
                       {"fcm_token", fcmToken}
                   },
                   EnableDebug = true
               };
               // Replacing the default headers makes the bearer token apply to this POST and to
               // every later RestClient request until something replaces them again.
               RestClient.DefaultRequestHeaders = new Dictionary<string, string>()
               {
                   {"Authorization", "Bearer " + tokenAsync.Result}
               };

               // Returning the POST promise makes the next Then receive the firebase_login
               // response rather than the version one.
               return RestClient.Post<BaseResponse<int>>(LoginRequest);
           }).Then(response =>
       {
           _authenticating = false;
           Debug.LogError($"LoginManager : firebase_login response => {response.status}");
           switch (response.status)
           {
               case 1:
                   LoginConnectionService.singleton.Login(tokenAsync.Result);
                   break;
               // Status 2 closes the loading and SMS verification views and opens the sign-up
               // panel instead of connecting.
               case 2:
                   Loading.Instance.Hide();
                   SmsVerification.Instance.Hide();
                   SignUP.SetActive(true);
                   break;
               default:
                   throw new RequestException(response.message);
           }
       }).Catch(err =>
       {
           _authenticating = false;
           Loading.Instance.Hide();
           // An error with an empty message is dropped without a toast, though the loading overlay
           // is still hidden.
           if (err.Message != "")
           {
               Toast.Instance.ShowError(err.Message);
               Debug.LogError(err.Message);
           }
       });
        });
    }

    /// <summary>
    /// Repeats only the firebase_login step, reusing the token saved by StateChanged, so it needs
    /// an earlier run that passed the version check. The version and maintenance checks are not
    /// repeated here.
    /// </summary>
    public void Login()
    {
        Debug.Log("Login call....");
        Debug.LogError("Login : FirebaseToken available");
        var configs = Contexts.sharedInstance.network.connectionConfigs.value;


        string platform = "Unknown";

        platform = "Android";

        string fcmToken = "ABC";
        if (string.IsNullOrEmpty(GameDefaults.PUSHID))
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                fcmToken = InitializeFirebase.Instance.Token;
                GameDefaults.PUSHID = InitializeFirebase.Instance.Token;
            }
            else
            {
                fcmToken = "ABC";
            }
        }
        else
        {
            fcmToken = GameDefaults.PUSHID;
        }

        var LoginRequest = new RequestHelper
        {
            Uri = configs.apiUrl + "firebase_login",
            SimpleForm = new Dictionary<string, string>()
            {
                {"deviceName", SystemInfo.deviceName},
                {"deviceModel", SystemInfo.deviceModel},
                {"os", SystemInfo.operatingSystem},
                {"processorType", SystemInfo.processorType},
                {"systemMemorySize", SystemInfo.systemMemorySize.ToString()},
                {"app_version", GameDefaults.VERSION.ToString()},
                {"platform", platform},
                {"fcm_token", fcmToken}
            },
            EnableDebug = true
        };
        RestClient.DefaultRequestHeaders = new Dictionary<string, string>()
        {
            {"Authorization", "Bearer " + _tokenAsync.Result}
        };
        RestClient.Post<BaseResponse<int>>(LoginRequest).Then(response =>
        {
            Debug.Log("Login firebase_login : " + response.status);
            _authenticating = false;
            switch (response.status)
            {
                case 1:
                    Debug.Log("Login firebase_login : 1 call");
                    LoginConnectionService.singleton.Login(_tokenAsync.Result);
                    break;
                case 2:
                    Debug.Log("Login firebase_login : 2 call");
                    Loading.Instance.Hide();
                    SmsVerification.Instance.Hide();
                    SignUP.SetActive(true);
                    break;
                default:
                    Debug.Log("Login firebase_login : default call : " + response.message);
                    throw new RequestException(response.message);
            }
        }).Catch(err =>
        {
            _authenticating = false;
            Loading.Instance.Hide();
            // Unlike the StateChanged chain, this shows the toast even when the error message is
            // empty.
            Toast.Instance.ShowError(err.Message);
            Debug.LogError(err.Message);
        });
    }

    void ShowIntroScreen()
    {
    }

    /// <summary>
    /// Re-runs the login flow after the intro closes; nothing happens if a run is already in flight
    /// or no user is signed in.
    /// </summary>
    public void OnCloseIntro()
    {
        StateChanged();
    }
}
