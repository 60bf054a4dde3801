/// <summary>
/// A callback receiving a RummyEntity together with a string name value.
/// </summary>
public interface IRummyPlayerNameListener
{
    void OnPlayerName(RummyEntity entity, string value);
}
