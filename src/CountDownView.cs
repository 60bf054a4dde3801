/*
 * Shows or hides a countdown display by toggling its Parent object, and writes the countdown
 * message into its label.
 */
using TMPro;
using UnityEngine;

public class CountDownView : MonoBehaviour
{
    public GameObject Parent;
    public TextMeshProUGUI text;

    public void Show()
    {
        Parent.SetActive(true);
    }

    public void Hide()
    {
        Parent.SetActive(false);
    }

    public void SetText(string message)
    {
        text.SetText(message);
    }
}
