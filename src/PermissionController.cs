using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PermissionController : MonoBehaviour
{
    public static PermissionController Instance;
    public bool isLocationPermissionAllow = false;
    public bool isLcationPermissionRetry = true;
    private bool isOnceLocationPermissionRequest = false;
    private bool isStateAllow = false;

    public List<string> lstofBlockState = new List<string>();

    protected void Awake()
    {
        if (Instance != null)
        {
            return;
        }

        Instance = this;
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
    }

    private IEnumerator AskPermission()
    {
        yield return null;
    }

    private void StatusCheckRequest()
    {
    }

    /// <summary>
    /// Opens this app's own system settings page on Android, where the user can turn a permission
    /// back on after choosing not to be asked again.
    /// </summary>
    public void RedirectToSettingForLocationPermission()
    {
        try
        {
            using (AndroidJavaClass class2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj2 = class2.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    string package_name = obj2.Call<string>("getPackageName", new object[0]);
                    using (AndroidJavaClass class3 = new AndroidJavaClass("android.net.Uri"))
                    {
                        // The null third part leaves the URI with no fragment, giving
                        // "package:<name>", which the settings screen uses to pick the app.
                        using (AndroidJavaObject obj3 = class3.CallStatic<AndroidJavaObject>("fromParts", new object[] { "package", package_name, null }))
                        {
                            using (AndroidJavaObject obj4 = new AndroidJavaObject("android.content.Intent", new object[] { "android.settings.APPLICATION_DETAILS_SETTINGS", obj3 }))
                            {
                                obj4.Call<AndroidJavaObject>("addCategory", new object[] { "android.intent.category.DEFAULT" });
                                // 0x10000000 is Intent.FLAG_ACTIVITY_NEW_TASK, so the settings
                                // screen opens as its own task above the game.
                                obj4.Call<AndroidJavaObject>("setFlags", new object[] { 0x10000000 });
                                
                                obj2.Call("startActivity", new object[] { obj4 });
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    private void OnApplicationFocus(bool hasFocus)
    {
    }

    internal void PermissionCallbacks_PermissionDeniedAndDontAskAgain(string permissionName)
    {
        isLocationPermissionAllow = false;
    }

    internal void PermissionCallbacks_PermissionGranted(string permissionName)
    {
        isLcationPermissionRetry = true;
        isLocationPermissionAllow = true;
    }

    internal void PermissionCallbacks_PermissionDenied(string permissionName)
    {
        isLocationPermissionAllow = false;
    }

    private IEnumerator FindLocation()
    {
        yield return null;
    }
}
