/// <summary>
/// A single callback receiving a PokerEntity together with an integer value.
/// </summary>
public interface IPendingBetListener
{
    void OnPendingBet(PokerEntity entity, int value);
}
