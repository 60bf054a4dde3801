/*
 * Shows an installing dialog and asks Android to install an APK from a local path. It reaches the
 * current Unity activity through the Java bridge and wraps the file in a content URI from the
 * app's FileProvider. It then starts an ACTION_VIEW intent for the package-archive MIME type. The
 * dialog text reports either success or the exception message, and the close button is revealed
 * only on failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppUpdateController : Singleton<AppUpdateController>
{
    public GameObject canvas;
    public GameObject ButtonCloseDialog;
    public Text txtDetail;

    public void InstallApp()
    {
    }
    /// <summary>
    /// Returns true once the install intent has been handed to startActivity, which means the
    /// system installer was launched, not that installation finished. Any exception thrown through
    /// the Java bridge is caught and turns the result false.
    /// </summary>
    bool InstallApp(string apkPath)
    {
        Debug.LogError("InstallApp : apkPath :: $" + apkPath);
        canvas.SetActive(true);
        bool result = true;
        txtDetail.GetComponent<Text>().text = "Installing App";
        try
        {
            Debug.LogError("InstallApp : try : 0 ");
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = playerActivity.Call<AndroidJavaObject>("getApplicationContext");
            Debug.LogError("InstallApp : try : 1 : " + context);


            string bundleId = context.Call<string>("getPackageName");
            // The authority is the package name plus ".fileprovider". A provider with exactly this
            // authority must be declared for the app, or getUriForFile fails and control jumps to
            // the catch.
            string FileProvider = bundleId + ".fileprovider";

            Debug.LogError("InstallApp : try : 2 : " + bundleId + " :: " + FileProvider);
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            string ACTION_VIEW = intentClass.GetStatic<string>("ACTION_VIEW");

            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent", ACTION_VIEW);
            Debug.LogError("InstallApp : try : 3 : " + ACTION_VIEW + " :: " + intentClass + " :: " + intentObject);
            int FLAG_ACTIVITY_NEW_TASK = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
            int FLAG_GRANT_READ_URI_PERMISSION = intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");
            Debug.LogError("InstallApp : try : 4 : " + FLAG_ACTIVITY_NEW_TASK + " :: " + FLAG_GRANT_READ_URI_PERMISSION);
            AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", apkPath);
            AndroidJavaClass fileProvider = new AndroidJavaClass("android.support.v4.content.FileProvider");
            AndroidJavaObject uriObject = fileProvider.CallStatic<AndroidJavaObject>("getUriForFile", context, FileProvider, fileObject);
            Debug.LogError("InstallApp : try : 5 : " + fileObject + " :: " + fileProvider + " :: " + uriObject);

            intentObject.Call<AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
            intentObject.Call<AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
            // Without this grant the installer activity could not read the content URI that
            // FileProvider issued for this app's file.
            intentObject.Call<AndroidJavaObject>("addFlags", FLAG_GRANT_READ_URI_PERMISSION);
            playerActivity.Call("startActivity", intentObject);

            Debug.LogError("InstallApp : try : 6 : " + playerActivity);

            txtDetail.GetComponent<Text>().text = "Success";
        }
        catch (System.Exception e)
        {
            Debug.LogError("InstallApp : catch : " + e);
            // The close button is only shown here, so on success the dialog stays open showing
            // "Success".
            ButtonCloseDialog.SetActive(true);
            txtDetail.GetComponent<Text>().text = "Error: " + e.Message;
            result = false;
        }
        return result;
    }
}
