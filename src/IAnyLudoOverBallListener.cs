/// <summary>
/// A single callback receiving a LudoEntity together with a string value.
/// </summary>
public interface IAnyLudoOverBallListener
{
    void OnAnyLudoOverBall(LudoEntity entity, string value);
}
