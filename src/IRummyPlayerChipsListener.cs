/// <summary>
/// A callback receiving a RummyEntity together with a float chips value.
/// </summary>
public interface IRummyPlayerChipsListener
{
    void OnPlayerChips(RummyEntity entity, float value);
}
