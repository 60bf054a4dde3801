/// <summary>
/// Exposes one settable boolean flag on an entity, read through isResetGame.
/// </summary>
public interface IResetGameEntity
{
    bool isResetGame { get; set; }
}
