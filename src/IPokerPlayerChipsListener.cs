/// <summary>
/// A callback receiving a PokerEntity together with a float chips value.
/// </summary>
public interface IPokerPlayerChipsListener
{
    void OnPlayerChips(PokerEntity entity, float value);
}
