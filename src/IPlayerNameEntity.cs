/// <summary>
/// Add, replace or remove a string-valued player name component, with a presence check.
/// </summary>
public interface IPlayerNameEntity
{
    PlayerNameComponent playerName { get; }
    bool hasPlayerName { get; }

    void AddPlayerName(string newValue);
    void ReplacePlayerName(string newValue);
    void RemovePlayerName();
}
