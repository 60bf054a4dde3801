/*
 * Shows GameDefaults.TOLLFREENO in this object's text. It sets the text once at start and again on
 * each TollFreeNumberUpdate that fires while the object is enabled; subscribing in OnEnable and
 * unsubscribing in OnDisable stop updates reaching an inactive object.
 */
using TMPro;
using UnityEngine;
using Text = UnityEngine.UI.Text;

public class TollFreeTextBinder : MonoBehaviour
{
    private Text _tollFreeNumberText;

    private void Start()
    {
        _tollFreeNumberText = GetComponent<Text>();
        SetValue();
    }

    private void OnEnable()
    {
        GameDefaults.TollFreeNumberUpdate += SetValue;
    }

    private void OnDisable()
    {
        GameDefaults.TollFreeNumberUpdate -= SetValue;
    }

    private void SetValue()
    {
        _tollFreeNumberText.text = GameDefaults.TOLLFREENO;
    }
}
