/// <summary>
/// A callback contract that passes only a RummyEntity and no extra value.
/// </summary>
public interface IRummyAnyGameOverListener
{
    void OnAnyGameOver(RummyEntity entity);
}
