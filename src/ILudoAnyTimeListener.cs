/// <summary>
/// A callback contract that passes a LudoEntity and an integer time value.
/// </summary>
public interface ILudoAnyTimeListener
{
    void OnAnyTime(LudoEntity entity, int value);
}
