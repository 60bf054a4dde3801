/// <summary>
/// A single callback receiving a LudoEntity together with an integer value.
/// </summary>
public interface ILudoAnySlotListener
{
    void OnAnySlot(LudoEntity entity, int value);
}
