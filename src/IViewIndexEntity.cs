/// <summary>
/// Add, replace or remove an integer-valued view index component, with a presence check.
/// </summary>
public interface IViewIndexEntity
{
    ViewIndexComponent viewIndex { get; }
    bool hasViewIndex { get; }

    void AddViewIndex(int newValue);
    void ReplaceViewIndex(int newValue);
    void RemoveViewIndex();
}
