/// <summary>
/// A single callback receiving a RummyEntity together with an integer slot value.
/// </summary>
public interface IRummyAnySlotListener
{
    void OnAnySlot(RummyEntity entity, int value);
}
