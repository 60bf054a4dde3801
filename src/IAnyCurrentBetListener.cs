/// <summary>
/// A single callback receiving a PokerEntity together with an integer value.
/// </summary>
public interface IAnyCurrentBetListener
{
    void OnAnyCurrentBet(PokerEntity entity, int value);
}
