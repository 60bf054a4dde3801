/*
 * Update prompt whose OK button opens the APK link from GameDefaults, skipping an empty link.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VersionUpdateUIDialog : MonoBehaviour
{
    public void onOkButtonClick()
    {
        if (GameDefaults.APKLink != "")
        {
            Application.OpenURL(GameDefaults.APKLink);
        }
    }

    public void onFSLUpdateOkButtonClick()
    {
    }
}
