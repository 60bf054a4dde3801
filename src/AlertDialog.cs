using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Modal message with a title and one confirm button; the callback runs when the user confirms.
/// </summary>
public class AlertDialog : MonoBehaviour
{
    public static AlertDialog Instance;
    public GameObject panel;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI messageText;

    private Action _onConfirm;

    void Awake()
    {
        // The last instance to wake replaces any earlier one.
        Instance = this;
    }

    /// <summary>
    /// A new alert replaces one still open, and only the newest callback is kept.
    /// </summary>
    public void Show(string title, string message, Action onConfirm)
    {
        Debug.Log("AlertDialog : " + title + " : " + message);
        panel.SetActive(true);
        titleText.text = title;
        messageText.text = message;
        _onConfirm = onConfirm;
    }

    /// <summary>
    /// Closes the dialog before the callback, so a callback may open another alert.
    /// </summary>
    public void OnOkButtonClick()
    {
        panel.SetActive(false);
        var onConfirm = _onConfirm;
        _onConfirm = null;
        onConfirm?.Invoke();
    }
}
