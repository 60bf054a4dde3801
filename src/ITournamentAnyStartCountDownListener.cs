/// <summary>
/// A callback receiving a TournamentEntity and an integer countdown value.
/// </summary>
public interface ITournamentAnyStartCountDownListener
{
    void OnAnyStartCountDown(TournamentEntity entity, int value);
}
