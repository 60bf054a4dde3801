/*
 * Each frame, while the poker context has a room, writes the room's blinds into this object's text
 * as the localized "Blinds:" label plus " small/big", for example " 5/10".
 */
using TMPro;
using UnityEngine;

public class BlindsTextBinder : MonoBehaviour
{
    private TextMeshProUGUI _txtBlinds;

    private void Awake()
    {
        _txtBlinds = GetComponent<TextMeshProUGUI>();
    }

    void Update()
    {
        var poker = Contexts.sharedInstance.poker;
        if (!poker.isRoom)
        {
            return;
        }

        var roomEntity = poker.roomEntity;

        // Both blinds must be present; otherwise the text keeps whatever it last showed.
        if (roomEntity.hasSmallBlind && roomEntity.hasBigBlind)
        {
            _txtBlinds.text = LocalizeFontManager.Instance.GetStringFor("Blinds:") +  string.Format(" {0}/{1}", roomEntity.smallBlind.Value, roomEntity.bigBlind.Value);
        }
    }
}
