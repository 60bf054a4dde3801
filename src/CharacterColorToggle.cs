/*
 * Writes this toggle's character colour into GameData.SelectedColor when the toggle is on at
 * enable time or is switched on. Switching off writes nothing, so the last toggle turned on wins.
 */
using Ludo.Data;
using UnityEngine;
using UnityEngine.UI;

public class CharacterColorToggle : MonoBehaviour
{
    public Ludo.Data.Color characterColor;
    private Toggle _toggle;

    private void Awake()
    {
        _toggle = GetComponent<Toggle>();
    }

    private void OnEnable()
    {
        if (_toggle.isOn)
        {
            GameData.SelectedColor = characterColor;
        }
    }

    void Start()
    {
        _toggle.onValueChanged.AddListener(isOn =>
        {
            AudioService.Singleton.Play(SoundType.ButtonClick);
            if (isOn)
            {
                GameData.SelectedColor = characterColor;
            }
        });
    }
}
