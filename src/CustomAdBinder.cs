/*
 * Fetches a custom ad from the "setting/custom_ads" endpoint when the component awakes. On a
 * success status it stores the image URL and redirect link in GameDefaults and loads the image
 * into the button. It then hides the placeholder text and makes a click open the link.
 */
using System;
using Proyecto26;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The field names are the keys read from the response body.
/// </summary>
[Serializable]
public class customAdResponce
{
    public string url;
    public string image_url;
}

public class CustomAdBinder : MonoBehaviour
{
    public GameObject button;
    public GameObject adTxt;
    private NetworkRawImage _imgCustomAdPic;

    void Awake()
    {
        CallAPI();
    }

    private void CallAPI()
    {
        // The placeholder stays visible unless a success response carries a non-empty image URL.
        adTxt.SetActive(true);
        RestClient.Get<BaseResponse<customAdResponce>>(Contexts.sharedInstance.network.connectionConfigs.value.apiUrl + "setting/custom_ads").Then((BaseResponse<customAdResponce> response) =>
        {
            if ((Status)response.status == Status.Success)
            {
                GameDefaults.CustomAdUrl = response.data.image_url;
                GameDefaults.CustomAdRedirectLink = response.data.url;
                _imgCustomAdPic = button.GetComponent<NetworkRawImage>();
                if (GameDefaults.CustomAdUrl != null && GameDefaults.CustomAdUrl.Length > 0)
                {
                    _imgCustomAdPic.SetImageUrl(GameDefaults.CustomAdUrl);
                    adTxt.SetActive(false);
                    // The listener reads GameDefaults.CustomAdRedirectLink when clicked, not when
                    // it is added.
                    button.GetComponent<Button>().onClick.AddListener(()=> {

                        AudioService.Singleton.Play(SoundType.ButtonClick);
                        Application.OpenURL(GameDefaults.CustomAdRedirectLink);
                    });
                }
            }  
        });
    }
}
