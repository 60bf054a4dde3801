/*
 * Shows an image file in a full-screen container, then renders a camera into a screen-sized
 * texture and passes the result to a callback. It must be run as a coroutine, because it waits for
 * the end of the frame before rendering. The image is scaled down to fit the current resolution
 * before the capture. The capture is also written as a PNG under the persistent data path, then
 * read back into the texture handed to the callback. If the path is empty or the file is missing,
 * the container stays visible and the callback is not called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System;

public class ScreenshotTaker : MonoBehaviour
{
    private int resWidth = 2550;
    private int resHeight = 3300;

    public static ScreenshotTaker Instance;
    public GameObject container;
    public GameObject imageObj;
    public Camera myCamera;
    private Texture myTexture;
    private RawImage _rawImage;

    void Awake()
    {
        Instance = this;
        _rawImage = imageObj.GetComponent<RawImage>();
    }

    private Texture2D newTexture;

    public void Hide()
    {
        container.SetActive(false);
    }

    public IEnumerator captureScreenshot(string path, Action<Texture> callback)
    {
        container.SetActive(true);
        if (string.IsNullOrEmpty(path))
        {
            print("error");
        }
        else
        {
            if (File.Exists(path))
            {
                byte[] fileData = File.ReadAllBytes(path);
                Texture2D tex = new Texture2D(900, 900, TextureFormat.ETC2_RGBA1, false);
                tex.filterMode = FilterMode.Trilinear;
                tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
                myTexture = tex;
                _rawImage.texture = myTexture;
                _rawImage.SetNativeSize();
                float imgW = imageObj.transform.GetComponent<RectTransform>().rect.width;
                float imgH = imageObj.transform.GetComponent<RectTransform>().rect.height;

                float finalW = 0;
                float finalH = 0;
                
                // Oversized images are shrunk in steps of 0.1. For example, 3000x2000 on a
                // 1920x1080 screen fails at 0.6 (1200 is not below 1080) and stops at 0.5, giving
                // 1500x1000. If no factor fits, the last one tried is kept.
                if (imgW > Screen.currentResolution.width || imgH > Screen.currentResolution.height)
                {
                    float resolutionX = Screen.currentResolution.width;
                    float resolutionY = Screen.currentResolution.height;
                    for (float i = 0.9f; i > 0; i -= 0.1f)
                    {
                        finalW = imgW * i;
                        finalH = imgH * i;
                        if (finalW < resolutionX && finalH < resolutionY)
                        {
                            break;
                        }
                    }


                    imageObj.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(finalW, finalH);
                    // The rotation is reset only for portrait sizes. Landscape images keep
                    // whatever rotation the RectTransform already has.
                    if (finalW < finalH)
                    {
                        imageObj.transform.GetComponent<RectTransform>().rotation = Quaternion.Euler(0f,0f,0f);
                    }
                }
                else
                {
                    if (imgW < imgH)
                    {
                        imageObj.transform.GetComponent<RectTransform>().rotation = Quaternion.Euler(0f,0f,0f);
                    }
                }

                // The capture size follows the current screen resolution, replacing the field
                // values set at declaration.
                resWidth = Screen.currentResolution.width;
                resHeight = Screen.currentResolution.height;


                // Waiting lets the layout and size changes above take effect before the camera
                // renders.
                yield return new WaitForEndOfFrame();


                RenderTexture renderTexture = new RenderTexture(resWidth, resHeight, 24);
                myCamera.targetTexture = renderTexture;
                Texture2D screenShot =
                    new Texture2D(resWidth, resHeight,
                        TextureFormat.RGB24, false);
                myCamera.Render();
                // ReadPixels copies from the active render texture, so it must be set active
                // first. Clearing it and the camera target afterwards lets the camera draw to the
                // screen again.
                RenderTexture.active = renderTexture;
                screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
                myCamera.targetTexture = null;
                RenderTexture.active = null;
                Destroy(renderTexture);
                byte[] bytes = screenShot.EncodeToPNG();
                // The file name is fixed, so each capture overwrites the previous image.
                string filename = Application.persistentDataPath + "/image.png";
                System.IO.File.WriteAllBytes(filename, bytes);

                if (File.Exists(filename))
                {
                    byte[] savedFileData = File.ReadAllBytes(filename);
                    newTexture = new Texture2D(900, 900, TextureFormat.RGB24, false);
                    newTexture.LoadImage(savedFileData);
                    newTexture.Apply();

                    callback(newTexture);
                }
            }
        }
    }
}
