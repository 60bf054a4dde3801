/// <summary>
/// A callback that passes only the RummyEntity, carrying no other argument.
/// </summary>
public interface IRummyAnyResetGameListener
{
    void OnAnyResetGame(RummyEntity entity);
}
