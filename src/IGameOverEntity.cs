/// <summary>
/// A settable boolean flag marking the entity that implements this interface.
/// </summary>
public interface IGameOverEntity
{
    bool isGameOver { get; set; }
}
