/*
 * Opens the device's native share sheet with the app share text from the assigned GameConstants.
 */
using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;


public class UIMainMenu : MonoBehaviour
{ 

    public GameConstants gameConstants;

    public void OnShareButtonClick()
    {
        new NativeShare()
            .SetText(gameConstants.AppShareText)
            .Share();
    }
}
