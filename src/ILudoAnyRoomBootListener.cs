/// <summary>
/// A single callback receiving a LudoEntity together with a float value.
/// </summary>
public interface ILudoAnyRoomBootListener
{
    void OnAnyRoomBoot(LudoEntity entity, float value);
}
