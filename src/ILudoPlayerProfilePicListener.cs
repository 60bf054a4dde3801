/// <summary>
/// A callback receiving a LudoEntity together with a string profile picture value.
/// </summary>
public interface ILudoPlayerProfilePicListener
{
    void OnPlayerProfilePic(LudoEntity entity, string value);
}
