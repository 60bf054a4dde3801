/// <summary>
/// Add, replace or remove a float-valued room boot component, with a presence check.
/// </summary>
public interface IRoomBootEntity
{
    RoomBootComponent roomBoot { get; }
    bool hasRoomBoot { get; }

    void AddRoomBoot(float newValue);
    void ReplaceRoomBoot(float newValue);
    void RemoveRoomBoot();
}
