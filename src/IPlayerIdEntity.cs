/// <summary>
/// Add, replace or remove a string-valued player id component, with a presence check.
/// </summary>
public interface IPlayerIdEntity
{
    PlayerIdComponent playerId { get; }
    bool hasPlayerId { get; }

    void AddPlayerId(string newValue);
    void ReplacePlayerId(string newValue);
    void RemovePlayerId();
}
