/*
 * Shows the room code for Ludo, Rummy or Poker in the attached text by registering as a hand-id
 * listener in each game context whose flag is set. Each callback prefixes the value with the
 * localized "Room Code:" label and a space.
 */
using TMPro;
using UnityEngine;

public class HandIdTextBinder : MonoBehaviour, ILudoAnyHandIdListener, IRummyAnyHandIdListener, IPokerAnyHandIdListener
{
    [SerializeField] private string textFormat = "Room Code: {0}";
    private TextMeshProUGUI _handIdText;
    public bool isLudo;
    public bool isRummy;
    public bool isPoker;
    void Start()
    {
        _handIdText = GetComponent<TextMeshProUGUI>();
        // The flags are independent, so one component can listen to several games at once; with
        // none set, it never updates.
        if (isLudo)
        {
            var ludoEntity = Contexts.sharedInstance.ludo.CreateEntity();
            ludoEntity.AddLudoAnyHandIdListener(this);
        }

        if (isRummy)
        {
            var rummyEntity = Contexts.sharedInstance.rummy.CreateEntity();
            rummyEntity.AddRummyAnyHandIdListener(this);
        }

        if (isPoker)
        {
            var pokerEntity = Contexts.sharedInstance.poker.CreateEntity();
            pokerEntity.AddPokerAnyHandIdListener(this);
        }
    }

    public void OnAnyHandId(LudoEntity entity, string value)
    {
        _handIdText.text = LocalizeFontManager.Instance.GetStringFor("Room Code:")+" " + value;
    }

    public void OnAnyHandId(RummyEntity entity, string value)
    {
        _handIdText.text = LocalizeFontManager.Instance.GetStringFor("Room Code:")+" " + value;
    }

    public void OnAnyHandId(PokerEntity entity, string value)
    {
        _handIdText.text = LocalizeFontManager.Instance.GetStringFor("Room Code:")+" " + value;
    }
}
