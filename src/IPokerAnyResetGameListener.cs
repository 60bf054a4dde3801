/// <summary>
/// A callback that passes only the PokerEntity, carrying no other argument.
/// </summary>
public interface IPokerAnyResetGameListener
{
    void OnAnyResetGame(PokerEntity entity);
}
