/// <summary>
/// A callback that receives only the RummyEntity concerned, with no value.
/// </summary>
public interface IRummyPlayerPackListener
{
    void OnPlayerPack(RummyEntity entity);
}
