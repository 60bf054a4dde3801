/// <summary>
/// The component carries a single boolean named isGameOver, which is added, replaced or removed
/// through these methods.
/// </summary>
public interface IResultDeclareCommandEntity
{
    ResultDeclareCommandComponent resultDeclareCommand { get; }
    bool hasResultDeclareCommand { get; }

    void AddResultDeclareCommand(bool newIsGameOver);
    void ReplaceResultDeclareCommand(bool newIsGameOver);
    void RemoveResultDeclareCommand();
}
