/// <summary>
/// A callback contract that passes a PokerEntity and an integer time value.
/// </summary>
public interface IPokerAnyTimeListener
{
    void OnAnyTime(PokerEntity entity, int value);
}
