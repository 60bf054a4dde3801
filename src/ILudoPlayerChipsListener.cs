/// <summary>
/// A callback receiving a LudoEntity together with a float chips value.
/// </summary>
public interface ILudoPlayerChipsListener
{
    void OnPlayerChips(LudoEntity entity, float value);
}
