/*
 * Sets a dialog message to LocalizeFontManager's translation of the given text. For English, or
 * for a key with no entry, the text is returned unchanged.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Localization;

public class QuitDialogLocalizemessageSet : MonoBehaviour
{

    #region privetvarriable

    [SerializeField] private TextMeshProUGUI messageText;

    #endregion

    #region publicFuntion
    public void setMessage(string message)
    {
        messageText.text = LocalizeFontManager.Instance.GetStringFor(message);
    }

    #endregion
    
}
