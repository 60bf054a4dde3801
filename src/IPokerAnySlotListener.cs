/// <summary>
/// A single callback receiving a PokerEntity together with an integer slot value.
/// </summary>
public interface IPokerAnySlotListener
{
    void OnAnySlot(PokerEntity entity, int value);
}
