/*
 * Stores a user id string together with a SmartFoxServer UserVariable in one component, so both
 * are added, replaced or removed together.
 */
using Sfs2X.Entities.Variables;

public interface IPlayerVariableEntity
{
    PlayerVariableComponent playerVariable { get; }
    bool hasPlayerVariable { get; }

    void AddPlayerVariable(string newUserId, UserVariable newValue);
    void ReplacePlayerVariable(string newUserId, UserVariable newValue);
    void RemovePlayerVariable();
}
