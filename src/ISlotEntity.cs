/// <summary>
/// Add, replace or remove an integer-valued slot component, with a presence check.
/// </summary>
public interface ISlotEntity
{
    SlotComponent slot { get; }
    bool hasSlot { get; }

    void AddSlot(int newValue);
    void ReplaceSlot(int newValue);
    void RemoveSlot();
}
