/*
 * Opens a link from GameConstants when the button on this object is clicked; Awake picks the entry
 * whose type matches the type field, and the click listener is attached only while the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenBrowserConstant : MonoBehaviour
{
    public GameConstant type;

    private Button _button;

    private string urlValue;

    private void Awake()
    {
        _button = GetComponent<Button>();
        urlValue = SingletonScriptableObject<GameConstants>.Instance.gameConstant.Find(x => x.type == type).value;
    }

    private void OnEnable()
    {
        _button.onClick.AddListener(OnButtonClick);
    }

    private void OnDisable()
    {
        _button.onClick.RemoveListener(OnButtonClick);
    }

    private void OnButtonClick()
    {
        Application.OpenURL(urlValue);
    }
}
