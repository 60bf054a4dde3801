/// <summary>
/// A callback receiving a PokerEntity together with a string name value.
/// </summary>
public interface IPokerPlayerNameListener
{
    void OnPlayerName(PokerEntity entity, string value);
}
