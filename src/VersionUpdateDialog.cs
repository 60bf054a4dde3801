/*
 * Update prompt whose OK button opens the new-version link from GameDefaults.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VersionUpdateDialog : MonoBehaviour
{
    public void onOkButtonClick()
    {
        Application.OpenURL(GameDefaults.NewversionLink);
    }
}
