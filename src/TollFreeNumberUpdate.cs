/*
 * Sets the sibling OpenBrowser's url to a tel: link for GameDefaults.TOLLFREENO at Start, and
 * rebuilds it on each TollFreeNumberUpdate event while enabled.
 */
using UnityEngine;

public class TollFreeNumberUpdate : MonoBehaviour
{
    OpenBrowser _openBrowser;

    void Start()
    {
        this._openBrowser = this.GetComponent<OpenBrowser>();

        this.updateData();
    }
    void OnEnable()
    {
        GameDefaults.TollFreeNumberUpdate += this.updateData;
    }
    void OnDisable()
    {
        GameDefaults.TollFreeNumberUpdate -= this.updateData;
    }
    void updateData()
    {
        var url = "tel://"+GameDefaults.TOLLFREENO;

        this._openBrowser.url = url;
    }
}
