/// <summary>
/// A single callback receiving only the RummyEntity concerned, with no value.
/// </summary>
public interface IRummyAnyDistributeCardListener
{
    void OnAnyDistributeCard(RummyEntity entity);
}
