/// <summary>
/// A callback receiving a RummyEntity and an integer countdown value.
/// </summary>
public interface IRummyAnyStartCountDownListener
{
    void OnAnyStartCountDown(RummyEntity entity, int value);
}
