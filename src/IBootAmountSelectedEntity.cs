/// <summary>
/// Entity accessors that add, replace or remove a float-valued component, plus a presence check.
/// </summary>
public interface IBootAmountSelectedEntity
{
    BootAmountSelectedComponent bootAmountSelected { get; }
    bool hasBootAmountSelected { get; }

    void AddBootAmountSelected(float newValue);
    void ReplaceBootAmountSelected(float newValue);
    void RemoveBootAmountSelected();
}
