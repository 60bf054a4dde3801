/// <summary>
/// A callback receiving a RummyEntity together with a string game-state value.
/// </summary>
public interface IRummyAnyGameStateListener
{
    void OnAnyGameState(RummyEntity entity, string value);
}
