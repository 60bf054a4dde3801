/*
 * A player tab in the discard history. Bind sets the name, the stored entity and the toggle group.
 * Turning the toggle on tells DiscardHistoryManager to show that player's cards.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DiscardUserButton : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI txtName;

    private Toggle _button;
    private RummyEntity _userEntity;

    private void Awake()
    {
        // Runs inside Instantiate, so _button already exists when the manager calls Bind right
        // after.
        _button = GetComponent<Toggle>();
    }

    private void Start()
    {
        _button.onValueChanged.AddListener(TabSelected);
    }

    private void TabSelected(bool isOn)
    {
        if (isOn)
        {
            DiscardHistoryManager.Instance.TabSelected(_userEntity);
        }
    }

    public void Bind(RummyEntity playerEntity, ToggleGroup userTogleGroup)
    {
        _userEntity = playerEntity;
        txtName.text = playerEntity.playerName.value;
        _button.group = userTogleGroup;
    }
}
