/// <summary>
/// A callback receiving a RummyEntity together with a string hand id value.
/// </summary>
public interface IRummyAnyHandIdListener
{
    void OnAnyHandId(RummyEntity entity, string value);
}
