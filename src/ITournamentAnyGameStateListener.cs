/// <summary>
/// A callback receiving a TournamentEntity together with a string game-state value.
/// </summary>
public interface ITournamentAnyGameStateListener
{
    void OnAnyGameState(TournamentEntity entity, string value);
}
