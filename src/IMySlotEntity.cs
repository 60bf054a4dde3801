/// <summary>
/// Add, replace or remove an integer-valued slot component, with a presence check.
/// </summary>
public interface IMySlotEntity
{
    MySlotComponent mySlot { get; }
    bool hasMySlot { get; }

    void AddMySlot(int newValue);
    void ReplaceMySlot(int newValue);
    void RemoveMySlot();
}
