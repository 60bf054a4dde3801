/// <summary>
/// Exposes one boolean flag that can be read and set on an entity.
/// </summary>
public interface IGameRunningEntity
{
    bool isGameRunning { get; set; }
}
