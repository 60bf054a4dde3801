/// <summary>
/// Exposes one settable boolean flag on an entity, read through isPlayer.
/// </summary>
public interface IPlayerEntity
{
    bool isPlayer { get; set; }
}
