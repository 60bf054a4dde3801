/// <summary>
/// A callback receiving a LudoEntity together with a string game-state value.
/// </summary>
public interface ILudoAnyGameStateListener
{
    void OnAnyGameState(LudoEntity entity, string value);
}
