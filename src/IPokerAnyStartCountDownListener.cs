/// <summary>
/// A callback receiving a PokerEntity and an integer countdown value.
/// </summary>
public interface IPokerAnyStartCountDownListener
{
    void OnAnyStartCountDown(PokerEntity entity, int value);
}
