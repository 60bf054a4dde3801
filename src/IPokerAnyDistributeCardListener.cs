/// <summary>
/// A single callback receiving only the PokerEntity concerned, with no value.
/// </summary>
public interface IPokerAnyDistributeCardListener
{
    void OnAnyDistributeCard(PokerEntity entity);
}
