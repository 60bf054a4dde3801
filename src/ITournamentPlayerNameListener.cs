/// <summary>
/// A callback receiving a TournamentEntity together with a string name value.
/// </summary>
public interface ITournamentPlayerNameListener
{
    void OnPlayerName(TournamentEntity entity, string value);
}
