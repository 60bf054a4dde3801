/// <summary>
/// Exposes one settable boolean flag on an entity, read through isPlayerSitOut.
/// </summary>
public interface IPlayerSitOutEntity
{
    bool isPlayerSitOut { get; set; }
}
