/// <summary>
/// A callback receiving a PokerEntity together with a string last-action value.
/// </summary>
public interface IPokerPlayerLastActionListener
{
    void OnPlayerLastAction(PokerEntity entity, string value);
}
