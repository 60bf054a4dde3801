/// <summary>
/// A single callback receiving only the TournamentEntity concerned, with no value.
/// </summary>
public interface ITournamentAnyGameOverListener
{
    void OnAnyGameOver(TournamentEntity entity);
}
