/// <summary>
/// A callback receiving a LudoEntity together with a string name value.
/// </summary>
public interface ILudoPlayerNameListener
{
    void OnPlayerName(LudoEntity entity, string value);
}
