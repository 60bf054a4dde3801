/// <summary>
/// A callback that passes only the TournamentEntity, carrying no other argument.
/// </summary>
public interface ITournamentAnyResetGameListener
{
    void OnAnyResetGame(TournamentEntity entity);
}
