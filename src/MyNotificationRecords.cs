/*
 * Fills one notification row. The title comes from title for "offer" or coupon_title for "coupon",
 * and the view button shows for any non-empty section type. When the relevant title is empty, the
 * title is hidden and the description is shifted.
 */
using UnityEngine;
using UnityEngine.UI;
using static NotificationScreen;

public class MyNotificationRecords : MonoBehaviour
{
    public Text textTitle;
    public Text textDetail;
    public GameObject btnView;

    public void Bind(NotificationDetail data)
    {
        if (data.section_type == "offer")
        {
            textTitle.text = data.title;
        }
        else if (data.section_type == "coupon")
        {
            textTitle.text = data.coupon_title;
        }

        textDetail.text = data.description;
        btnView.SetActive(data.section_type != "");
        textTitle.gameObject.SetActive(true);
        
        // A coupon tests coupon_title and every other type tests title. For other types the title
        // text is left as it was, but its emptiness is still checked.
        if (data.section_type == "coupon" ? data.coupon_title == "" : data.title == "")
        {
            textTitle.gameObject.SetActive(false);
            // The offset is only ever set here, never restored when a title is shown.
            textDetail.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(85, 0, 0);
        }
    }
}
