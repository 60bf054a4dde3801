/*
 * Drives the KYC screen, which shows PAN and bank status separately (unverified, in review,
 * verified or rejected) and lets the player upload an image for each. On enable it registers for
 * image-picker results, sends a profile-sync message and draws the UI from the integer statuses in
 * ProfileData. A pick from the shared picker comes back through SelectedImageCallBack, which
 * uploads it as a PNG form post. The server's answer updates the stored status, and UpdateUi
 * redraws both sections. The bank section stays locked while the PAN status is Unverified or
 * Rejected.
 */
using System.Collections.Generic;
using DG.Tweening;
using Proyecto26;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class AccountVerification : MonoBehaviour
{
    public static AccountVerification Instance;

    [SerializeField] private List<GameObject> panVerificationObjects;
    [SerializeField] private GameObject panVerifiedText;
    [SerializeField] private GameObject panVerificationInProgressText;
    [SerializeField] private TextMeshProUGUI panDescriptionText;

    [SerializeField] private List<GameObject> bankVerificationObjects;
    [SerializeField] private GameObject bankVerifiedText;
    [SerializeField] private GameObject bankVerificationInProgressText;
    [SerializeField] private TextMeshProUGUI bankDescriptionText;
    [SerializeField] private GameObject bankDisableDescriptionText;

    [SerializeField] private Color rejectColor;

    /// <summary>
    /// These bank details are sent only when UploadKycRequest is called with isAccountUpdate true,
    /// so they must be filled in before that call.
    /// </summary>
    public string accoutNumber = "";
    public string accoutName = "";
    public string bankName = "";
    public string iFSCCode = "";
    public string branchName = "";
    public string state = "";

    void OnEnable()
    {
        // Instance is set here and cleared in OnDisable, so it is non-null only while this screen
        // is enabled.
        Instance = this;

        // The picker's event is shared by every screen that uses it. The handler filters by this
        // object's name, and OnDisable removes the subscription so a disabled screen does not
        // react to picks.
        SelectImageUI.Instance.SelectedImageCallback += SelectedImageCallBack;

        // UpdateUi right after this draws from the values ProfileData holds at this moment.
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null, "The Lobby");
        UpdateUi();
    }

    void OnDisable()
    {
        SelectImageUI.Instance.SelectedImageCallback -= SelectedImageCallBack;
        Instance = null;
    }

    /// <summary>
    /// PAN is drawn first, then bank. The bank methods read ProfileData.PanStatus themselves, so
    /// the lock on the bank section follows the stored PAN value. A status matching none of the
    /// four cases leaves that section as it was.
    /// </summary>
    public void UpdateUi()
    {
        switch (ProfileData.PanStatus)
        {
            case (int)Utility.Verification.Unverified:
                SetPanUnverified();
                break;
            case (int)Utility.Verification.InProgress:
                SetPanVerificationInProgress();
                break;
            case (int)Utility.Verification.Verified:
                SetPanVerified();
                break;
            case (int)Utility.Verification.Rejected:
                SetPanRejected();
                break;
        }

        switch (ProfileData.BankStatus)
        {
            case (int)Utility.Verification.Unverified:
                SetBankUnverified();
                break;
            case (int)Utility.Verification.InProgress:
                SetBankVerificationInProgress();
                break;
            case (int)Utility.Verification.Verified:
                SetBankVerified();
                break;
            case (int)Utility.Verification.Rejected:
                SetBankRejected();
                break;
        }
    }

    /// <summary>
    /// Builds a multipart form with the document type, the auth token and the texture encoded as
    /// PNG under the field "document". It posts the form to the kyc_document endpoint and shows a
    /// loading overlay until the answer arrives. On success the new status is taken from
    /// response.data: data "2" sets the status to 2, and null data falls back to InProgress. Types
    /// other than "pan" and "bank" show the message but change no status.
    /// </summary>
    public void UploadKycRequest(Texture2D texture, string type, bool isAccountUpdate = false)
    {
        Loading.Instance.Show("");
        WWWForm form = new WWWForm();
        form.AddField("type", type);
        form.AddField("token", GameDefaults.AUTH_KEY);
        form.AddBinaryData("document", texture.EncodeToPNG(), "kyc.png", "image/png");
        if (isAccountUpdate == true)
        {
            form.AddField("accountNumber", accoutNumber);
            form.AddField("accountHolder", accoutName);
            form.AddField("bankName", bankName);
            form.AddField("ifsc", iFSCCode);
            form.AddField("branchName", branchName);
            form.AddField("state", state);
        }

        ConnectionConfigs connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        RestClient.Post<BaseResponse<string>>(new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "kyc_document",
            FormData = form,
            EnableDebug = true
        }).Then(response =>
        {
            if ((Status)response.status == Status.Success)
            {
                if ((Status)response.status == Status.Success)
                {
                    AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Success"),
                        LocalizeFontManager.Instance.GetStringFor(response.message), () => { });

                    switch (type)
                    {
                        case "pan":
                            if(null == response.data)
                                ProfileData.PanStatus = (int) Utility.Verification.InProgress;
                            else
                                ProfileData.PanStatus = int.Parse(response.data);
                            break;
                        case "bank":
                            if(null == response.data)
                                ProfileData.BankStatus = (int) Utility.Verification.InProgress;
                            else
                                ProfileData.BankStatus = int.Parse(response.data);
                            break;
                    }


                    // Redraw so the new status shows at once; a PAN change can also lock or unlock
                    // the bank section.
                    UpdateUi();
                }
                else
                {
                    AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"),
                        LocalizeFontManager.Instance.GetStringFor(response.message), () => { });
                }
            }
            else
            {
                AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"),
                    LocalizeFontManager.Instance.GetStringFor("Some thing went wrong, Please try again later."), () => { });
            }

            Loading.Instance.Hide();
        }).Catch(err =>
        {
            Debug.LogError(err.Message);
            // The error type is matched by its full name. Only a RequestException from the REST
            // client hides the loading overlay and shows the image-size alert.
            var errorType = err.GetType().ToString();
            if (errorType.Contains("Proyecto26.RequestException"))
            {
                Loading.Instance.Hide();
                AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Alert"), "Upload Small Size Image", () => { });
            }

        });
    }

    private void ImagePickerOnFailed(string message, string s)
    {
        AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"), LocalizeFontManager.Instance.GetStringFor("Failed to pick an image."), () => { });
    }

    #region PAN Methods

    private void SetPanUnverified()
    {
        panVerificationObjects.ForEach(x => x.SetActive(true));
        panVerifiedText.SetActive(false);
        panVerificationInProgressText.SetActive(false);
    }

    /// <summary>
    /// Same visibility as SetPanUnverified, and the description also shows "Rejected" followed by
    /// the server comment on its own line, in rejectColor.
    /// </summary>
    private void SetPanRejected()
    {
        panVerificationObjects.ForEach(x => x.SetActive(true));
        panVerifiedText.SetActive(false);
        panVerificationInProgressText.SetActive(false);
        panDescriptionText.text = "Rejected\n" + ProfileData.PanStatusComment;
        panDescriptionText.color = rejectColor;
    }

    /// <summary>
    /// Verified and in-progress hide the upload controls so no new document can be sent from this
    /// screen; only the matching status label is shown.
    /// </summary>
    private void SetPanVerified()
    {
        panVerificationObjects.ForEach(x => x.SetActive(false));
        panVerifiedText.SetActive(true);
        panVerificationInProgressText.SetActive(false);
    }

    private void SetPanVerificationInProgress()
    {
        panVerificationObjects.ForEach(x => x.SetActive(false));
        panVerifiedText.SetActive(false);
        panVerificationInProgressText.SetActive(true);
    }

    public void OnPanSelectClick()
    {
        // The object's name is passed so SelectedImageCallBack can tell its own picks apart, and
        // "Select Pan" is the tag it checks for.
        SelectImageUI.Instance.ShowPopup(name, "Select Pan");
    }

    #endregion

    #region Bank Methods

    /// <summary>
    /// While PAN is Unverified or Rejected, the bank controls and labels are hidden and only the
    /// disabled notice shows; otherwise the upload controls are offered.
    /// </summary>
    private void SetBankUnverified()
    {
        if (ProfileData.PanStatus == (int)Utility.Verification.Unverified ||
            ProfileData.PanStatus == (int)Utility.Verification.Rejected)
        {
            bankDisableDescriptionText.SetActive(true);
            bankVerificationObjects.ForEach(x => x.SetActive(false));
            bankVerifiedText.SetActive(false);
            bankVerificationInProgressText.SetActive(false);
        }
        else
        {
            bankDisableDescriptionText.SetActive(false);
            bankVerificationObjects.ForEach(x => x.SetActive(true));
            bankVerifiedText.SetActive(false);
            bankVerificationInProgressText.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the same lock as SetBankUnverified. When unlocked, the description is shown with the
    /// rejection comment in rejectColor; when locked, the description object is hidden as well.
    /// </summary>
    private void SetBankRejected()
    {
        if (ProfileData.PanStatus == (int)Utility.Verification.Unverified ||
            ProfileData.PanStatus == (int)Utility.Verification.Rejected)
        {
            bankDisableDescriptionText.SetActive(true);
            bankVerificationObjects.ForEach(x => x.SetActive(false));
            bankVerifiedText.SetActive(false);
            bankVerificationInProgressText.SetActive(false);

            bankDescriptionText.gameObject.SetActive(false);
        }
        else
        {
            bankDisableDescriptionText.SetActive(false);
            bankDescriptionText.gameObject.SetActive(true);
            bankVerificationObjects.ForEach(x => x.SetActive(true));
            bankVerifiedText.SetActive(false);
            bankVerificationInProgressText.SetActive(false);

            bankDescriptionText.text = "Rejected\n" + ProfileData.BankStatusComment;
            bankDescriptionText.color = rejectColor;
        }
    }

    /// <summary>
    /// Verified and in-progress do not check the PAN status; they hide the disabled notice and the
    /// upload controls regardless of it.
    /// </summary>
    private void SetBankVerified()
    {
        bankDisableDescriptionText.SetActive(false);
        bankVerificationObjects.ForEach(x => x.SetActive(false));
        bankVerifiedText.SetActive(true);
        bankVerificationInProgressText.SetActive(false);
    }

    private void SetBankVerificationInProgress()
    {
        bankDisableDescriptionText.SetActive(false);
        bankVerificationObjects.ForEach(x => x.SetActive(false));
        bankVerifiedText.SetActive(false);
        bankVerificationInProgressText.SetActive(true);
    }

    public void OnBankSelectClick()
    {
        SelectImageUI.Instance.ShowPopup(name, "Select Bank");
    }

    #endregion

    #region Full Screen Image

    /// <summary>
    /// Runs for every pick made through the shared picker, but only picks tagged with this object's
    /// name are handled. The popup is hidden before uploading, and a null texture closes it without
    /// uploading anything. Tags other than the two shown are ignored.
    /// </summary>
    void SelectedImageCallBack(string callBackUIname, Texture2D textureCallBack, string SelectImageType)
    {
        if (callBackUIname == name)
        {
            SelectImageUI.Instance.HidePopup();
            if (SelectImageType == "Select Pan")
            {
                if (textureCallBack != null)
                {
                    UploadKycRequest(textureCallBack, "pan");
                }
            }
            else if (SelectImageType == "Select Bank")
            {
                if (textureCallBack != null)
                {
                    UploadKycRequest(textureCallBack, "bank");
                }
            }
        }
    }

    #endregion
}
