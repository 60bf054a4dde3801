/// <summary>
/// Add, replace or remove an integer-valued countdown component on an entity, with a presence
/// check.
/// </summary>
public interface IStartCountDownEntity
{
    StartCountDownComponent startCountDown { get; }
    bool hasStartCountDown { get; }

    void AddStartCountDown(int newValue);
    void ReplaceStartCountDown(int newValue);
    void RemoveStartCountDown();
}
