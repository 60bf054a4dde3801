/// <summary>
/// Add, replace or remove an integer-valued turn time component, with a presence check.
/// </summary>
public interface ITurnTimeEntity
{
    TurnTimeComponent turnTime { get; }
    bool hasTurnTime { get; }

    void AddTurnTime(int newValue);
    void ReplaceTurnTime(int newValue);
    void RemoveTurnTime();
}
