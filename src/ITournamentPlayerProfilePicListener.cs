/// <summary>
/// A callback receiving a TournamentEntity together with a string profile picture value.
/// </summary>
public interface ITournamentPlayerProfilePicListener
{
    void OnPlayerProfilePic(TournamentEntity entity, string value);
}
