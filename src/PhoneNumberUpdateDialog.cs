/*
 * Runs a two-step phone number update. onSubmit validates the input, asks the server through
 * "check_number" whether the number is allowed, and on success starts phone verification with a
 * "+91 " prefix. LinkDone then posts the same unprefixed text to "number_update", requests a lobby
 * profile reload, and closes the dialog on success. Instance points at the most recently awakened
 * dialog.
 */
using Proyecto26;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PhoneNumberUpdateDialog : MonoBehaviour
{
    public static PhoneNumberUpdateDialog Instance;

    public GameObject edit_icon_profile;
    public InputField _phoneNumberText;
    public Text txtsignupinfo;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Holds the prefixed form, e.g. a ten-digit entry d becomes "+91 " followed by d; the server
    /// requests send the raw field text.
    /// </summary>
    string PhoneNumber = "";
    public void onSubmit()
    {
        // Any input shorter than ten characters is rejected. There is no upper limit and no digit
        // check.
        if (string.IsNullOrEmpty(_phoneNumberText.text) || _phoneNumberText.text.Length < 10)
        {
            txtsignupinfo.text = "Please check the entered data";
            return;
        }

        edit_icon_profile.SetActive(false);
        PhoneNumber = "+91 " + _phoneNumberText.text;

        Loading.Instance.Show();

        var connection = Contexts.sharedInstance.network.connectionConfigs.value;

        var request = new RequestHelper
        {
            Uri = connection.apiUrl + "check_number",
            SimpleForm = new Dictionary<string, string>()
            {
                { "token", GameDefaults.AUTH_KEY },
                { "number", _phoneNumberText.text }
            },
            EnableDebug = true
        };

        RestClient.Post<BaseResponse<string>>(request)
        .Then((BaseResponse<string> response) =>
        {

            Loading.Instance.Hide();

            if ((Status)response.status == Status.Success)
            {
                // The overlay is shown again before verification starts, and nothing in this
                // method hides it afterwards.
                Loading.Instance.Show();
                LinkWothFirebase();
            }
            else
            {
                AlertDialog.Instance.Show("Alert", response.message, () =>
                {
                    return;
                });
            }
        })
        .Catch(err => {
            Debug.LogError(err.Message);
            Loading.Instance.Hide();
            Toast.Instance.ShowError(err.Message);
            // Only a request error restores the edit icon; a non-success status leaves it hidden.
            edit_icon_profile.SetActive(true);
        });
    }

    void LinkWothFirebase()
    {
        Singleton<AuthManager>.Instance.VerifyPhoneNumber(PhoneNumber);
    }

    public void LinkDone()
    {
        Loading.Instance.Show();

        var connection = Contexts.sharedInstance.network.connectionConfigs.value;

        var request = new RequestHelper
        {
            Uri = connection.apiUrl + "number_update",
            SimpleForm = new Dictionary<string, string>()
            {
                { "token", GameDefaults.AUTH_KEY },
                { "number", _phoneNumberText.text }
            },
            EnableDebug = true
        };

        RestClient.Post<BaseResponse<string>>(request)
        .Then((BaseResponse<string> response) =>
        {
            // The profile reload is requested whatever the status, before the overlay is hidden.
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, roomName: RoomType.TheLobby.GetName());

            Loading.Instance.Hide();

            if ((Status)response.status == Status.Success)
            {
                AlertDialog.Instance.Show("Success", response.message, () =>
                {
                    return;
                });
                _phoneNumberText.text = "";
                gameObject.SetActive(false);
            }
            else
            {
                AlertDialog.Instance.Show("Alert", response.message, () =>
                {
                    return;
                });
            }
        })
        .Catch(err => {
            Debug.LogError(err.Message);
            Loading.Instance.Hide();
            Toast.Instance.ShowError(err.Message);
        });
    }
}
