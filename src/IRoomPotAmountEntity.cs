/// <summary>
/// Add, replace or remove a float-valued pot amount component on an entity, with a presence check.
/// </summary>
public interface IRoomPotAmountEntity
{
    RoomPotAmountComponent roomPotAmount { get; }
    bool hasRoomPotAmount { get; }

    void AddRoomPotAmount(float newValue);
    void ReplaceRoomPotAmount(float newValue);
    void RemoveRoomPotAmount();
}
