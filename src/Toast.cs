/*
 * Shows a coloured message panel for three seconds through the static Instance set in Awake. Error
 * and success messages differ only in text colour.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Simple script that can show toast locally w/o use of external plugins.
/// </summary>
public class Toast : MonoBehaviour
{
    public static Toast Instance;
    public GameObject panel;
    public TextMeshProUGUI messageText;
    public Color errorColor;
    public Color successColor;

    void Awake()
    {
        Instance = this;
    }

    public void ShowError(string message)
    {
        Debug.LogError("Toast : ShowError ::::");
        panel.SetActive(true);
        messageText.color = errorColor;
        messageText.text = message;
    
        // Cancelling pending Invoke calls restarts the three-second timer, so a message shown
        // during an earlier one stays up for its full time.
        CancelInvoke();
        Invoke("Hide",3);
    }

    public void ShowSuccess(string message)
    {
        Debug.LogError("Toast : ShowSuccess ::::");
        panel.SetActive(true);
        messageText.color = successColor;
        messageText.text = message;

        CancelInvoke();
        Invoke("Hide",3);
    }

    private void Hide()
    {
        panel.SetActive(false);
    }
}
