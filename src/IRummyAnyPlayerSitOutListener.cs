/// <summary>
/// A single callback receiving the RummyEntity concerned, with no extra value.
/// </summary>
public interface IRummyAnyPlayerSitOutListener
{
    void OnAnyPlayerSitOut(RummyEntity entity);
}
