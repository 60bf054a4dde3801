/// <summary>
/// A callback receiving a PokerEntity together with a string game-state value.
/// </summary>
public interface IPokerAnyGameStateListener
{
    void OnAnyGameState(PokerEntity entity, string value);
}
