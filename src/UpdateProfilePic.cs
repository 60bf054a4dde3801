/*
 * Lets the user pick a new profile picture through the shared SelectImageUI popup and uploads it.
 * OnPicUpdateClick opens the popup tagged with this object's name and the "UpdatePic" type; the
 * popup's callback, subscribed only while enabled, checks both tags, then UploadProfilePic posts
 * the PNG-encoded texture with the auth token to the API's profile_update endpoint. A success
 * status creates a SyncProfileReload message entity; any other status shows a localized failure
 * alert.
 */
using Proyecto26;
using RSG;
using System;
using UnityEngine;

public class UpdateProfilePic : MonoBehaviour
{
    void OnEnable()
    {
        SelectImageUI.Instance.SelectedImageCallback += this.SelectedImageCallBack;
    }
    void OnDisable()
    {
        SelectImageUI.Instance.SelectedImageCallback -= this.SelectedImageCallBack;
    }
    public void OnPicUpdateClick()
    {
        SelectImageUI.Instance.ShowPopup(this.name, "UpdatePic");
    }
    void SelectedImageCallBack(string callBackUIname, Texture2D textureCallBack, string SelectImageType)
    {
        // Every subscriber receives the same callback, so the name check ignores selections opened
        // by other components; once the name matches, the popup is hidden whatever the type.
        if (callBackUIname == this.name)
        {
            SelectImageUI.Instance.HidePopup();
            if(SelectImageType == "UpdatePic")
            {
                // A null texture ends here without any upload.
                if (textureCallBack == null) return;
                this.UploadProfilePic(textureCallBack);
            }
           
        }
    }
    void UploadProfilePic(Texture2D texture)
    {
        var form = new WWWForm();
        form.AddField("token", GameDefaults.AUTH_KEY);
        form.AddBinaryData("profile_pic", texture.EncodeToPNG(), "pic.png", "image/png");

        var contextsConfigs = Contexts.sharedInstance.network.connectionConfigs.value;

        RestClient.Post<BaseResponse<string>>(new RequestHelper
        {
            Uri = contextsConfigs.apiUrl + "profile_update",
            FormData = form,
            EnableDebug = true
        }).Then(response => {
           

            if ((Status)response.status == Status.Success)
            {
                if ((Status)response.status == Status.Success)
                {
                    NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null, "The Lobby");
                }
                else
                {
                    AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"), LocalizeFontManager.Instance.GetStringFor(response.message), () =>
                    {

                    });
                }
            }
            else
            {
                AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"), LocalizeFontManager.Instance.GetStringFor("Some thing went wrong, Please try again later."), () =>
                {

                });
            }
        }).Catch(err =>
        {
            Debug.LogError(err.Message);

        });
        // Runs right after the request is sent, not when it completes, because Then and Catch are
        // callbacks on the returned promise.
        Loading.Instance.Hide();
    }
}
