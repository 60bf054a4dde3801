/// <summary>
/// Exposes one settable boolean flag on an entity, read through isPlayerPack.
/// </summary>
public interface IPlayerPackEntity
{
    bool isPlayerPack { get; set; }
}
