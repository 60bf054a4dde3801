/// <summary>
/// A callback receiving a LudoEntity and an integer countdown value.
/// </summary>
public interface ILudoAnyStartCountDownListener
{
    void OnAnyStartCountDown(LudoEntity entity, int value);
}
