/// <summary>
/// Exposes one settable boolean flag on an entity, read through isPlayerSelf.
/// </summary>
public interface IPlayerSelfEntity
{
    bool isPlayerSelf { get; set; }
}
