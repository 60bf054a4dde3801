/// <summary>
/// A single callback receiving a PokerEntity together with a float value.
/// </summary>
public interface IPokerAnyRoomPotAmountListener
{
    void OnAnyRoomPotAmount(PokerEntity entity, float value);
}
