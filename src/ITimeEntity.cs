/// <summary>
/// Add, replace or remove an integer-valued time component, with a presence check.
/// </summary>
public interface ITimeEntity
{
    TimeComponent time { get; }
    bool hasTime { get; }

    void AddTime(int newValue);
    void ReplaceTime(int newValue);
    void RemoveTime();
}
