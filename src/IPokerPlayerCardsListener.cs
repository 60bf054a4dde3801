/// <summary>
/// A callback receiving a PokerEntity together with a string cards value.
/// </summary>
public interface IPokerPlayerCardsListener
{
    void OnPlayerCards(PokerEntity entity, string value);
}
