/// <summary>
/// Add, replace or remove a string-valued game-state component, with a presence check.
/// </summary>
public interface IGameStateEntity
{
    GameStateComponent gameState { get; }
    bool hasGameState { get; }

    void AddGameState(string newValue);
    void ReplaceGameState(string newValue);
    void RemoveGameState();
}
