/*
 * Loads the offer history from the REST API each time the screen is shown, and again when the app
 * regains focus while the canvas is visible. On a successful response, setData destroys the
 * previously built rows and clears all three lists, then setNotificationData rebuilds them. It
 * does this by cloning defaultObj under container once per entry. Each row's view button keeps its
 * own index into lstOfNotificationDetail. Action_Notification_Open uses that index to send a tap
 * either to the offer screen or to the coupon payment flow, depending on section_type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Proyecto26;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class NotificationScreen : MonoBehaviour
{
    /// <summary>
    /// Holds the shape of one entry in the response's data list. The fields are filled from the
    /// JSON by name, so each spelling, including max_rainge, must match the server key as it
    /// stands.
    /// </summary>
    [Serializable]
    public class NotificationDetail
    {
        public string _id;
        public string title;
        public string description;
        public string offer_type;
        public int lower_limit;
        public int max_rainge;
        public string section_type;
        public string coupon_code;
        public int coupon_value;
        public string coupon_title;
    }


    /// <summary>
    /// Entry order here matches row order, and each row's button index points into this list.
    /// </summary>
    private List<NotificationDetail> lstOfNotificationDetail = new List<NotificationDetail>();

    public GameObject NoDataObj;
    public GameObject Canvas;
    public GameObject container;
    public GameObject defaultObj;

    /// <summary>
    /// Kept parallel to lstOfNotificationRecordObj, with one element added per row in the same
    /// iteration.
    /// </summary>
    private List<MyNotificationRecords> NotificationElements = new List<MyNotificationRecords>();

    private List<GameObject> lstOfNotificationRecordObj = new List<GameObject>();

    public void onShow()
    {
        Canvas.SetActive(true);
        StartCoroutine(setData());
    }

    /// <summary>
    /// Refreshes on focus only while the screen is open, so a hidden screen makes no request.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus && Canvas.activeSelf)
        {
            StartCoroutine(setData());
        }
    }

    private IEnumerator setData()
    {
        // The request starts one frame later. The coroutine then ends at once, and all work runs
        // in the promise callbacks.
        yield return null;
        Loading.Instance.Show("Loading..");
        var Req = RestClient
            .Get<BaseResponse<List<NotificationDetail>>>(
                Contexts.sharedInstance.network.connectionConfigs.value.apiUrl + "offer/offer_history")
            .Then(response =>
            {
                // On success it asks the lobby to reload the profile, then tears down the old rows
                // before rebuilding, so rows never pile up across refreshes.
                if ((Status)response.status == Status.Success)
                {
                    NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null,
                        "The Lobby");
                    foreach (var notificationObject in lstOfNotificationRecordObj)
                    {
                        Destroy(notificationObject);
                    }

                    foreach (var notification in NotificationElements)
                    {
                        Destroy(notification);
                    }

                    lstOfNotificationRecordObj.Clear();
                    lstOfNotificationDetail.Clear();
                    NotificationElements.Clear();
                    // The list is replaced with a fresh list built from the response data.
                    // NoDataObj is shown only when the list is empty.
                    lstOfNotificationDetail = response.data.ToList();
                    NoDataObj.SetActive(response.data.Count==0);
                    setNotificationData();
                }
                else
                {
                    // On a non-success status the existing rows stay in place, but the no-data
                    // marker is shown over them.
                    NoDataObj.SetActive(true);

                }

                Loading.Instance.Hide();
            })
            .Catch(err =>
            {
                // On a request error the rows and lists are left unchanged; only the loader is
                // hidden.
                Debug.LogError("Catch Error : " + err);
                Loading.Instance.Hide();
            });

    }


    private void setNotificationData()
    {
        for (int i = 0; i < lstOfNotificationDetail.Count; i++)
        {
            // The clone keeps its world position when parented, which can change its scale, so the
            // next line resets the local scale to one.
            var Obj = Instantiate(defaultObj, container.transform, true);
            Obj.transform.localScale = Vector3.one;
            Obj.SetActive(true);
            lstOfNotificationRecordObj.Add(Obj);
            var ThisItem = Obj.GetComponent<MyNotificationRecords>();
            NotificationElements.Add(ThisItem);
            // Drops any runtime listeners before adding the open handler.
            ThisItem.btnView.GetComponent<Button>().onClick.RemoveAllListeners();
            // Copies the loop variable so each lambda keeps its own value. For example, the third
            // row opens index 2 rather than the final value of i.
            var capturedIndex = i;
            ThisItem.btnView.GetComponent<Button>().onClick.AddListener(() =>
            {
                Action_Notification_Open(capturedIndex);
            });
            // NotificationElements[i] is ThisItem, because exactly one element is added per
            // iteration.
            NotificationElements[i].Bind(lstOfNotificationDetail[i]);
        }
    }

    /// <summary>
    /// An "offer" entry opens the play-online screen with lower_limit. A "coupon" entry opens the
    /// payment flow with its code and value. Any other section_type does nothing.
    /// </summary>
    private void Action_Notification_Open(int OfferIndex)
    {
        if (lstOfNotificationDetail[OfferIndex].section_type == "offer")
        {
            UIPlayOnline.Instance.onShowForOffer(lstOfNotificationDetail[OfferIndex].lower_limit, true);
        }
        else if (lstOfNotificationDetail[OfferIndex].section_type == "coupon")
        {
            PaytmController.Instance.Action_OpenPaytmForOffer(lstOfNotificationDetail[OfferIndex].coupon_code,
                lstOfNotificationDetail[OfferIndex].coupon_value);
        }
    }
}
