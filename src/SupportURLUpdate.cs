/*
 * Keeps the sibling OpenBrowser's url set to a WhatsApp send link built from
 * GameDefaults.WHATSUPNO, building it at Start and rebuilding it on each WhatsAppNumberUpdate
 * event raised while this component is enabled.
 */
using UnityEngine;

public class SupportURLUpdate : MonoBehaviour
{
    OpenBrowser _openBrowser;

    void Start()
    {
        _openBrowser = this.GetComponent<OpenBrowser>();
        this.updateData();
    }
    void OnEnable()
    {
        GameDefaults.WhatsAppNumberUpdate += this.updateData;
    }
    void OnDisable()
    {
        GameDefaults.WhatsAppNumberUpdate -= this.updateData;
    }
    void updateData()
    {
        var url = "https://api.whatsapp.com/send?phone="+GameDefaults.WHATSUPNO+"&text=I%20want%20to%20know%20about%20your%20services&source=&data=%23";
        this._openBrowser.url = url;
    }
}
