/// <summary>
/// A callback receiving a RummyEntity together with a string profile picture value.
/// </summary>
public interface IRummyPlayerProfilePicListener
{
    void OnPlayerProfilePic(RummyEntity entity, string value);
}
