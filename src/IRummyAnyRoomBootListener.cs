/// <summary>
/// A single callback receiving a RummyEntity together with a float value.
/// </summary>
public interface IRummyAnyRoomBootListener
{
    void OnAnyRoomBoot(RummyEntity entity, float value);
}
