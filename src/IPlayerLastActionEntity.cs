/// <summary>
/// Add, replace or remove a string-valued last-action component on an entity, and check whether it
/// is present.
/// </summary>
public interface IPlayerLastActionEntity
{
    PlayerLastActionComponent playerLastAction { get; }
    bool hasPlayerLastAction { get; }

    void AddPlayerLastAction(string newValue);
    void ReplacePlayerLastAction(string newValue);
    void RemovePlayerLastAction();
}
