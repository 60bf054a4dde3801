/*
 * Colors a card group's badge and sets its label by the group's rummy state: pure sequence,
 * sequence, set, invalid or valid. All colors come from the shared rummy configs. Label text
 * appears only after SetEnableText(true); otherwise the setters write an empty label, but colors
 * still change. The flag is read when a setter runs, so it has to be set before the setter to
 * affect the text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class CardGroupLabelView : MonoBehaviour
{
    [SerializeField] private Image imageBackground;
    [SerializeField] private TextMeshProUGUI textDescription;

    /// <summary>
    /// Defaults to false, so labels stay empty until SetEnableText is called.
    /// </summary>
    private bool _showLabelText;
    public void SetEnableText(bool showLabelText)
    {
        _showLabelText = showLabelText;
    }

    public void SetPureSequence()
    {
        var colorGreen = Contexts.sharedInstance.rummy.rummyConfigs.value.ColorValid;
        imageBackground.color = colorGreen;
        textDescription.text = _showLabelText ? LocalizeFontManager.Instance.GetStringFor("Pure Seq"): "";
    }

    /// <summary>
    /// Green with "Sequence" when the hand already has a pure sequence; otherwise red with "1st
    /// Life Needed".
    /// </summary>
    public void SetSequence(bool hasPureSequence)
    {
        var colorGreen = Contexts.sharedInstance.rummy.rummyConfigs.value.ColorValid;
        var colorRed = Contexts.sharedInstance.rummy.rummyConfigs.value.ColorAlert;
        
        imageBackground.color = hasPureSequence ? colorGreen : colorRed;
        if (_showLabelText)
        {
            textDescription.text = hasPureSequence ? LocalizeFontManager.Instance.GetStringFor("Sequence") : LocalizeFontManager.Instance.GetStringFor("1st Life Needed");
        }
        else
        {
            textDescription.text = "";
        }
    }

    /// <summary>
    /// Color depends only on hasSecondLife. The text is "Set", else "2nd Life Needed" if the first
    /// life exists, else "1st Life Needed". Example: first true and second false give red and "2nd
    /// Life Needed".
    /// </summary>
    public void SetSet(bool hasFirstLife, bool hasSecondLife)
    {
        var colorGreen = Contexts.sharedInstance.rummy.rummyConfigs.value.ColorValid;
        var colorRed = Contexts.sharedInstance.rummy.rummyConfigs.value.ColorAlert;
        
        imageBackground.color = hasSecondLife ? colorGreen : colorRed;
        if (_showLabelText)
        {
            textDescription.text = hasSecondLife ? LocalizeFontManager.Instance.GetStringFor("Set") : hasFirstLife ? LocalizeFontManager.Instance.GetStringFor("2nd Life Needed") : LocalizeFontManager.Instance.GetStringFor("1st Life Needed");
        }
        else
        {
            textDescription.text = "";
        }
    }

    public void SetInvalid(bool showMessage)
    {
        // Uses ColorInvalid, not ColorAlert. The label shows only when both showMessage and the
        // text flag are true.
        var colorRed = Contexts.sharedInstance.rummy.rummyConfigs.value.ColorInvalid;
        imageBackground.color = colorRed;
        textDescription.text = showMessage && _showLabelText ? LocalizeFontManager.Instance.GetStringFor("Invalid") : "";
    }

    public void SetValid()
    {
        var colorGreen = Contexts.sharedInstance.rummy.rummyConfigs.value.ColorValid;
        imageBackground.color = colorGreen;
        // The label is cleared whatever the text flag is.
        textDescription.text = "";
    }
}
