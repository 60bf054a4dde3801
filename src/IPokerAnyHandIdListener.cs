/// <summary>
/// A callback receiving a PokerEntity together with a string hand id value.
/// </summary>
public interface IPokerAnyHandIdListener
{
    void OnAnyHandId(PokerEntity entity, string value);
}
