/// <summary>
/// Exposes a single settable boolean flag on whatever entity implements it.
/// </summary>
public interface IDistributeCardEntity
{
    bool isDistributeCard { get; set; }
}
