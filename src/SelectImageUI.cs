/*
 * Lets the player pick an image from the camera or the gallery through a popup. The image is
 * returned through SelectedImageCallback, together with the caller name and selection type given
 * to ShowPopup. A single Instance is kept, and later copies destroy themselves in Awake. Each pick
 * checks permission and requests it when needed, opens the device settings if it is denied, and
 * reports a null texture when the path is empty. The loaded texture is also kept in mainTexture.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectImageUI : MonoBehaviour
{
    public static SelectImageUI Instance;

    [SerializeField]
    private GameObject popupUI;

    private string _uiName = "";

    /// <summary>
    /// Selection type chosen by the caller; it is returned with the image and also passed to the
    /// gallery picker as its title. HidePopup leaves it set.
    /// </summary>
    private string _imageSelectionType = "";

    /// <summary>
    /// Invoked without a null check, so a listener must be set before any pick finishes.
    /// </summary>
    public Action<string, Texture2D, string> SelectedImageCallback;

    public Texture2D mainTexture;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void ShowPopup(string callFrom = "", string imageSelectionType = "pan")
    {
        _uiName = callFrom;
        _imageSelectionType = imageSelectionType;
        popupUI.SetActive(true);
    }

    public void HidePopup()
    {
        _uiName = "";
        popupUI.SetActive(false);
    }

    public void onCloseClick()
    {
        HidePopup();
    }

    public void onGalleryClick()
    {
        PickImageFromGallery();
    }

    public void onCameraClick()
    {
        PickImageFromCamera();
    }

    void PickImageFromCamera()
    {
        NativeCamera.Permission permission = NativeCamera.CheckPermission(false);
        if (permission == NativeCamera.Permission.ShouldAsk)
        {
            permission = NativeCamera.RequestPermission(false);
        }

        // When permission is denied, the device settings open and no callback fires.
        if (permission == NativeCamera.Permission.Denied)
        {
            NativeGallery.OpenSettings();
        }
        else if (permission == NativeCamera.Permission.Granted)
        {
            // 1024 is the largest size, in pixels, that the taken picture may have.
            NativeCamera.TakePicture((path) =>
            {
                Debug.LogError("Picked Image Path : " + path);
                if (string.IsNullOrEmpty(path))
                {
                    mainTexture = null;
                    SelectedImageCallback.Invoke(_uiName, mainTexture, _imageSelectionType);
                    return;
                }

                // ImagePickerOnCompleted runs its callback at once, so mainTexture is already set
                // when the next line reports it.
                ImagePickerOnCompleted(path, "pan", textureCallback => { mainTexture = (Texture2D)textureCallback; });
                SelectedImageCallback.Invoke(_uiName, mainTexture, _imageSelectionType);
            }, 1024);
        }
    }


    private void PickImageFromGallery()
    {
        NativeGallery.Permission permission =
            NativeGallery.CheckPermission(NativeGallery.PermissionType.Read, NativeGallery.MediaType.Image);
        if (permission == NativeGallery.Permission.ShouldAsk)
        {
            permission = NativeGallery.RequestPermission(NativeGallery.PermissionType.Read,
                NativeGallery.MediaType.Image);
        }

        if (permission == NativeGallery.Permission.Denied)
        {
            NativeGallery.OpenSettings();
        }
        else if (permission == NativeGallery.Permission.Granted)
        {
            NativeGallery.GetImageFromGallery((path) =>
            {
                Debug.LogError("Picked Image Path : " + path);
                if (string.IsNullOrEmpty(path))
                {
                    mainTexture = null;
                    SelectedImageCallback.Invoke(_uiName, mainTexture, _imageSelectionType);
                    return;
                }

                ImagePickerOnCompleted(path, "pan", textureCallback =>
                {
                    Debug.Log("ImagePickerOnCompleted");
                    mainTexture = (Texture2D)textureCallback;
                    SelectedImageCallback.Invoke(_uiName, mainTexture, _imageSelectionType);
                });
            }, _imageSelectionType, "image/*");
        }
    }

    static void ImagePickerOnCompleted(string path, string s, Action<Texture> callback)
    {
        // -1 loads the image without a size limit, false keeps the texture readable and true
        // generates mipmaps; the result goes straight to callback.
        var texture = NativeGallery.LoadImageAtPath(path, -1, false, true);
        callback(texture);
    }
}
