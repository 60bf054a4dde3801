/// <summary>
/// A single callback receiving a TournamentEntity together with a float value.
/// </summary>
public interface ITournamentAnyRoomBootListener
{
    void OnAnyRoomBoot(TournamentEntity entity, float value);
}
