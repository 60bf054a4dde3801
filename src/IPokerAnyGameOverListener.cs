/// <summary>
/// A callback contract that passes only a PokerEntity and no extra value.
/// </summary>
public interface IPokerAnyGameOverListener
{
    void OnAnyGameOver(PokerEntity entity);
}
