/// <summary>
/// A single callback receiving a TournamentEntity together with an integer value.
/// </summary>
public interface IPlayerPlaceListener
{
    void OnPlayerPlace(TournamentEntity entity, int value);
}
