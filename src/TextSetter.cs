/*
 * Sets the assigned TextMeshPro label's text; TipsHandler uses it to label chips.
 */
using TMPro;
using UnityEngine;

public class TextSetter : MonoBehaviour
{
    public TextMeshProUGUI text;

    public void SetText(string newText)
    {
        text.text = newText;
    }
}
