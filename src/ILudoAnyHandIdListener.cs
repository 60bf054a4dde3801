/// <summary>
/// A callback receiving a LudoEntity together with a string hand id value.
/// </summary>
public interface ILudoAnyHandIdListener
{
    void OnAnyHandId(LudoEntity entity, string value);
}
