/// <summary>
/// A single callback receiving the PokerEntity concerned, with no extra value.
/// </summary>
public interface IPokerAnyPlayerSitOutListener
{
    void OnAnyPlayerSitOut(PokerEntity entity);
}
