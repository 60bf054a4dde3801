/// <summary>
/// Add, replace or remove an integer-valued turn count component on an entity, and check whether it
/// is present.
/// </summary>
public interface IPlayerTurnCountEntity
{
    PlayerTurnCountComponent playerTurnCount { get; }
    bool hasPlayerTurnCount { get; }

    void AddPlayerTurnCount(int newValue);
    void ReplacePlayerTurnCount(int newValue);
    void RemovePlayerTurnCount();
}
