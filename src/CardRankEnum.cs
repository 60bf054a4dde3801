/// <summary>
/// Card ranks listed from two up to ace, so their ordinal values run 0 to 12.
/// </summary>
public enum CardRankEnum
{
    CARD_2, CARD_3, CARD_4, CARD_5, CARD_6, CARD_7, CARD_8, CARD_9, CARD_10, JACK, QUEEN, KING, ACE
}
