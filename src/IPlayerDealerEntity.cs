/// <summary>
/// Exposes one settable boolean flag on an entity, read through isPlayerDealer.
/// </summary>
public interface IPlayerDealerEntity
{
    bool isPlayerDealer { get; set; }
}
