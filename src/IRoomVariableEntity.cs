/*
 * Add, replace or remove a component wrapping a SmartFoxServer RoomVariable, and check whether it
 * is present.
 */
using Sfs2X.Entities.Variables;

public interface IRoomVariableEntity
{
    RoomVariableComponent roomVariable { get; }
    bool hasRoomVariable { get; }

    void AddRoomVariable(RoomVariable newValue);
    void ReplaceRoomVariable(RoomVariable newValue);
    void RemoveRoomVariable();
}
