/// <summary>
/// Exposes one settable boolean flag on an entity, read through isPlayerActive.
/// </summary>
public interface IPlayerActiveEntity
{
    bool isPlayerActive { get; set; }
}
