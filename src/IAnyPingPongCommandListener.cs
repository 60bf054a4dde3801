/// <summary>
/// A single callback receiving a NetworkEntity together with an integer value.
/// </summary>
public interface IAnyPingPongCommandListener
{
    void OnAnyPingPongCommand(NetworkEntity entity, int value);
}
