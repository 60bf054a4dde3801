/// <summary>
/// A callback contract that passes a RummyEntity and an integer time value.
/// </summary>
public interface IRummyAnyTimeListener
{
    void OnAnyTime(RummyEntity entity, int value);
}
