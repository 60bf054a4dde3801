/*
 * Completes account creation for a player already signed in with Firebase. Start prefills the
 * mobile and email fields from the current Firebase user. Action_SignUp checks the two consent
 * toggles and posts the form, with profile and device details, to firebase_signup. On status 1 it
 * fetches a token and logs in with it; status 0 shows the server's message. Cancel signs the user
 * out and closes the screen.
 */
using System;
using Firebase;
using Firebase.Auth;
using Firebase.Extensions;
using Proyecto26;
using UnityEngine;
using UnityEngine.UI;

public class SignUPController : MonoBehaviour
{
    public InputField inpsignname, inpsignusername, inpsignnemail, inpmobile, inprefcode;

    public Text txtsignupinfo;

    public Toggle tglSinupT_C;

    public Toggle tglAge;

    public string editorDeviceName = "";

    // Start is called before the first frame update
    void Start()
    {
        SetData();
    }

    void SetData()
    {
        // Without an auth manager or a signed-in user, the fields stay as they were set in the
        // scene.
        if (AuthManager.Instance == null)
        {
            return;
        }

        FirebaseUser firebaseUser = AuthManager.Instance.CurrentUser;
        if (firebaseUser == null)
        {
            return;
        }


        // Keeps the last ten characters, so a number with a country-code prefix becomes its ten
        // local digits; a non-empty number shorter than ten characters makes Substring throw.
        inpmobile.text = string.IsNullOrWhiteSpace(firebaseUser.PhoneNumber)
            ? ""
            : firebaseUser.PhoneNumber.Substring(firebaseUser.PhoneNumber.Length - 10, 10);
        inpsignnemail.text = firebaseUser.Email;
        // The mobile field is shown only when no number came from Firebase, and the email field
        // only when an email did.
        inpmobile.gameObject.SetActive(inpmobile.text == "");
        inpsignnemail.gameObject.SetActive(inpsignnemail.text != "");
    }

    public void Action_SignUp()
    {
        SignUpProcess(); // Signup Process with input text
    }


    void SignUpProcess()
    {
        txtsignupinfo.text = "";
        Debug.Log("Unity : alrevio : Device ID ==>" + SystemInfo.deviceUniqueIdentifier);
        // The terms toggle is checked before the age toggle; the first one that is off sets the
        // message, and nothing is sent.
        if (!tglSinupT_C.isOn)
        {
            txtsignupinfo.text = LocalizeFontManager.Instance.GetStringFor("Please Select T&C");
            return;
        }

        //Adding the age condition.
        if (!tglAge.isOn)
        {
            txtsignupinfo.text = LocalizeFontManager.Instance.GetStringFor("Please select the checkbox to confirm age");
            return;
        }

        Loading.Instance.Show("Creating your account..");
        WWWForm form = new WWWForm();
        form.AddField("email", inpsignnemail.text.Trim());
        form.AddField("mobile_no", inpmobile.text.Trim());
        form.AddField("name", inpsignusername.text.Trim());
        form.AddField("app_version", GameDefaults.VERSION);
        form.AddField("referral_code", inprefcode.text.Trim());
        form.AddField("username", inpsignusername.text.Trim());
        // The platform field is the fixed text Android on every device.
        form.AddField("platform", "Android");
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);
        // A cached PUSHID is reused. On Android or iPhone the Firebase token is sent and cached,
        // while other platforms send a fixed text and leave PUSHID empty, so they take this branch
        // on every sign-up.
        if (string.IsNullOrEmpty(GameDefaults.PUSHID))
        {
            if (Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.IPhonePlayer)
            {
                form.AddField("fcm_token", InitializeFirebase.Instance.Token);
                GameDefaults.PUSHID = InitializeFirebase.Instance.Token;
            }
            else
            {
             form.AddField("fcm_token", "ABC");
            }
        }
        else
        {
            form.AddField("fcm_token", GameDefaults.PUSHID);
        }

        form.AddField("deviceName", SystemInfo.deviceName);
        form.AddField("deviceModel", SystemInfo.deviceModel);
        form.AddField("os", SystemInfo.operatingSystem);
        form.AddField("processorType", SystemInfo.processorType);
        form.AddField("systemMemorySize", SystemInfo.systemMemorySize);
        var configs = Contexts.sharedInstance.network.connectionConfigs.value;
        var promise = RestClient.Post<BaseResponse<string>>(new RequestHelper
        {
            Uri = configs.apiUrl + "firebase_signup", 
            EnableDebug = true,
            FormData = form,
        });
        promise.Then(response =>
        {
            switch (response.status)
            {
                case 0:
                    Loading.Instance.Hide();
                    // The server message is passed through localization as a lookup key.
                    AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Alert"), LocalizeFontManager.Instance.GetStringFor(response.message), () =>
                    {
                    });
                    break;
                case 1:
                {
                    // The continuation runs on Unity's main thread, which the UI and login calls
                    // inside it need.
                    AuthManager.Instance.TokenAsync(true).ContinueWithOnMainThread(
                        tokenAsync =>
                        {
                            if (string.IsNullOrWhiteSpace(tokenAsync.Result))
                            {
                                Loading.Instance.Hide();
                                Toast.Instance.ShowError("Some thing went wrong!!");
                            }
                            else
                            {
                                LoginConnectionService.singleton.Login(tokenAsync.Result);
                                PlayerPrefs.SetInt("IsSignup", 1);
                            }
                        }
                    );
                    break;
                }
            }
        }).Catch(err =>
        {
            // Request failures hide the loader and are only logged.
            Loading.Instance.Hide();
            Debug.LogError(err.Message);
        });
    }

    public void SignUpCancelClick()
    {
        AuthManager.Instance.SignOut();
        gameObject.SetActive(false);
    }
}
