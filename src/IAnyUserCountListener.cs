/// <summary>
/// A callback contract that passes a NetworkEntity and an integer value.
/// </summary>
public interface IAnyUserCountListener
{
    void OnAnyUserCount(NetworkEntity entity, int value);
}
