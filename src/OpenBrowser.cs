using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens url in the browser when this object's Button is clicked; the url is set by other scripts
/// at run time, so it is read at click time.
/// </summary>
public class OpenBrowser : MonoBehaviour
{
    public string url;

    private Button _button;

    private void Awake()
    {
        _button = GetComponent<Button>();
    }

    private void OnEnable()
    {
        // The listener is added on enable and removed on disable, so clicks never stack up.
        _button.onClick.AddListener(OnButtonClick);
    }

    private void OnDisable()
    {
        _button.onClick.RemoveListener(OnButtonClick);
    }

    private void OnButtonClick()
    {
        // An empty url, such as a missing settings link, opens nothing.
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        Application.OpenURL(url);
    }
}
