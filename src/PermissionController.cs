/*
 * Keeps a scene-persistent record of location permission results and can open this app's Android
 * settings page. The PermissionCallbacks_ methods update the flags from permission results. A
 * grant sets both isLocationPermissionAllow and isLcationPermissionRetry to true, and either kind
 * of denial clears only the allow flag. RedirectToSettingForLocationPermission builds an Android
 * intent through Unity's Java bridge and starts it from the current activity.
 */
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

    /// <summary>
    /// The first instance becomes Instance and survives scene loads; a later one returns early,
    /// stays unregistered and is not destroyed.
    /// </summary>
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

    public void RedirectToSettingForLocationPermission()
    {
        try
        {
            // Each Java handle sits in a using block, so its reference is released once the call
            // finishes.
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    string package_name = currentActivity.Call<string>("getPackageName", new object[0]);
                    using (AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri"))
                    {
                        // Uri.fromParts with the "package" scheme and this app's package name
                        // builds the URI that the application details settings action uses to
                        // choose which app to show.
                        using (AndroidJavaObject packageUri = uriClass.CallStatic<AndroidJavaObject>("fromParts", new object[] { "package", package_name, null }))
                        {
                            using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", new object[] { "android.settings.APPLICATION_DETAILS_SETTINGS", packageUri }))
                            {
                                // Both Java methods return the Intent itself, so they are called
                                // with an AndroidJavaObject return type.
                                intent.Call<AndroidJavaObject>("addCategory", new object[] { "android.intent.category.DEFAULT" });
                                intent.Call<AndroidJavaObject>("setFlags", new object[] { 0x10000000 });
                                
                                currentActivity.Call("startActivity", new object[] { intent });
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Any failure, such as missing Java classes off Android, is logged instead of thrown.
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
        // A grant also sets the retry flag back to true.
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
