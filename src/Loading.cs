/*
 * Shows or hides a loading panel with an optional message. Each Awake overwrites the static
 * Instance, so the last copy to wake is the one used.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public static Loading Instance;
    public GameObject panel;
    public TextMeshProUGUI messageText;
    
    
    void Awake()
    {
        Instance = this;
    }

    public void Show(string message = "")
    {
        panel.SetActive(true);
        messageText.text = message;
    }

    public void Hide()
    {
        panel.SetActive(false);
    }
}
