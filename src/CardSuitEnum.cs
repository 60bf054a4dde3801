/// <summary>
/// Four card suits, with ordinal values 0 to 3 in the listed order.
/// </summary>
public enum CardSuitEnum
{
    CLUBS, DIAMONDS, HEARTS, SPADES
}
