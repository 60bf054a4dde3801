/*
 * Shows the local player's slot as a one-based number: Start registers a listener entity, and
 * OnAnySlot ignores other players' slots, so slot 0 shows "1".
 */
using TMPro;
using UnityEngine;

public class MySlotTextBinder : MonoBehaviour, IRummyAnySlotListener {
    private TextMeshProUGUI text;

    void Start() {
        text = GetComponent<TextMeshProUGUI>();
        RummyEntity listenerEntity = Contexts.sharedInstance.rummy.CreateEntity();
        listenerEntity.AddRummyAnySlotListener(this);
    }

    public void OnAnySlot(RummyEntity entity, int value) {
        if (entity.isPlayerSelf) {
            text.text = $"{value + 1}";
        }
    }
}
