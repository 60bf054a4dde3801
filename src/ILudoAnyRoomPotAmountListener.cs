/// <summary>
/// A callback contract that passes a LudoEntity and a float value.
/// </summary>
public interface ILudoAnyRoomPotAmountListener
{
    void OnAnyRoomPotAmount(LudoEntity entity, float value);
}
