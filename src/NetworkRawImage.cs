/*
 * RawImage that downloads a texture from a URL and shows it once the request finishes. On an error
 * the message is logged and the current texture stays.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class NetworkRawImage : RawImage
{
    public void SetImageUrl(string url)
    {
        // Coroutines cannot start on an inactive object, so calls made while it is hidden do
        // nothing.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(SetImageUrlCoroutine(url));
        }
    }

    private System.Collections.IEnumerator SetImageUrlCoroutine(string url)
    {
        var request = UnityWebRequestTexture.GetTexture(url);
        yield return request.SendWebRequest();
        if (request.isNetworkError || request.isHttpError)
        {
            Debug.LogError(request.error);
        }
        else
        {
            texture = ((DownloadHandlerTexture)request.downloadHandler).texture;
        }
    }
}
