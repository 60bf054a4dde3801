/// <summary>
/// Exposes one settable boolean flag on an entity, read through isWinner.
/// </summary>
public interface IWinnerEntity
{
    bool isWinner { get; set; }
}
