/// <summary>
/// A callback receiving a RummyEntity together with a string cards value.
/// </summary>
public interface IRummyPlayerCardsListener
{
    void OnPlayerCards(RummyEntity entity, string value);
}
