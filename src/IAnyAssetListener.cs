/// <summary>
/// A single callback receiving a LudoEntity together with a string value.
/// </summary>
public interface IAnyAssetListener
{
    void OnAnyAsset(LudoEntity entity, string value);
}
