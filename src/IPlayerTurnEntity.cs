/// <summary>
/// Exposes one settable boolean flag on an entity, read through isPlayerTurn.
/// </summary>
public interface IPlayerTurnEntity
{
    bool isPlayerTurn { get; set; }
}
