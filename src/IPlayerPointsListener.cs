/// <summary>
/// A single callback receiving a RummyEntity together with an integer value.
/// </summary>
public interface IPlayerPointsListener
{
    void OnPlayerPoints(RummyEntity entity, int value);
}
