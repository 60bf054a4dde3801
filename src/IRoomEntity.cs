/// <summary>
/// Exposes one settable boolean flag on an entity, read through isRoom.
/// </summary>
public interface IRoomEntity
{
    bool isRoom { get; set; }
}
