/*
 * Every frame, sets the image to the selected or normal sprite to match the toggle, so changes
 * from any source show at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteToggle : MonoBehaviour
{
    public Sprite selectedSprite;
    public Sprite normalSprite;
    private Toggle _toggle;
    private Image _image;

    private void Awake()
    {
        _toggle = GetComponent<Toggle>();
        _image = GetComponent<Image>();
    }

    private void Update()
    {
        _image.sprite = _toggle.isOn ? selectedSprite : normalSprite;
    }
}
