/// <summary>
/// Add, replace or remove a string-valued hand id component, with a presence check.
/// </summary>
public interface IHandIdEntity
{
    HandIdComponent handId { get; }
    bool hasHandId { get; }

    void AddHandId(string newValue);
    void ReplaceHandId(string newValue);
    void RemoveHandId();
}
