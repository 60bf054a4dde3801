/// <summary>
/// A callback receiving a RummyEntity together with a string last-action value.
/// </summary>
public interface IRummyPlayerLastActionListener
{
    void OnPlayerLastAction(RummyEntity entity, string value);
}
