/// <summary>
/// A single callback receiving a LudoEntity together with an integer count value.
/// </summary>
public interface ITimeoutsListener
{
    void OnTimeouts(LudoEntity entity, int value);
}
