/*
 * Maintenance notice whose OK button quits the application; Show ignores its message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UnderMaintenanceDialog : MonoBehaviour
{
    public void Show(string message = "")
    {

    }

    public void onOkButtonClick()
    {
        Application.Quit();
    }
}
