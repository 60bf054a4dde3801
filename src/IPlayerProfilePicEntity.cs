/// <summary>
/// Add, replace or remove a string-valued profile picture component on an entity, and check whether
/// it is present.
/// </summary>
public interface IPlayerProfilePicEntity
{
    PlayerProfilePicComponent playerProfilePic { get; }
    bool hasPlayerProfilePic { get; }

    void AddPlayerProfilePic(string newValue);
    void ReplacePlayerProfilePic(string newValue);
    void RemovePlayerProfilePic();
}
