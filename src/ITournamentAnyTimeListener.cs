/// <summary>
/// A callback contract that passes a TournamentEntity and an integer time value.
/// </summary>
public interface ITournamentAnyTimeListener
{
    void OnAnyTime(TournamentEntity entity, int value);
}
