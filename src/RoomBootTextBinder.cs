/*
 * Shows the Ludo room fee whenever the room boot value changes, as the localized "Room Fee:" label
 * followed by a rupee sign and the value with group separators and no decimals.
 */
using TMPro;
using UnityEngine;

public class RoomBootTextBinder : MonoBehaviour, ILudoAnyRoomBootListener
{
    [SerializeField] private string textFormat = "Room Fee: ₹{N00}";
    private TextMeshProUGUI _amountText;
    
    void Start()
    {
        _amountText = GetComponent<TextMeshProUGUI>();

        var ludoEntity = Contexts.sharedInstance.ludo.CreateEntity();
        ludoEntity.AddLudoAnyRoomBootListener(this);
    }

    public void OnAnyRoomBoot(LudoEntity entity, float value)
    {
        _amountText.text = LocalizeFontManager.Instance.GetStringFor("Room Fee:") + string.Format($" ₹{{0:N00}}",value);
    }
}
