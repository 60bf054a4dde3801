using System.Collections.Generic;
using System.Linq;

namespace Rummy
{
    /// <summary>
    /// 13-card rummy group rules. A joker is a printed joker or a wild card: a card of the cut
    /// joker's rank, or an ace when the cut card is itself a printed joker.
    /// </summary>
    public static class CardUtils
    {
        private const int RankCount = 13;

        public static bool IsJoker(Card card, Card jokerCard)
        {
            if (card.joker) return true;
            return jokerCard.joker ? card.cardRank == CardRankEnum.ACE : card.cardRank == jokerCard.cardRank;
        }

        /// <summary>
        /// Three or more consecutive cards of one suit, no printed joker; wild cards count at their
        /// own rank. The ace is low (A-2-3) or high (Q-K-A), never both (no K-A-2).
        /// </summary>
        public static bool IsPureSequence(List<Card> cards)
        {
            if (cards == null || cards.Count < 3 || cards.Any(card => card.joker)) return false;
            if (cards.Select(card => card.cardSuit).Distinct().Count() != 1) return false;

            return IsRun(cards, aceLow: false, jokers: 0) || IsRun(cards, aceLow: true, jokers: 0);
        }

        /// <summary>
        /// A pure sequence, or three or more cards of one suit whose gaps (and ends) jokers fill.
        /// At least one card must be a natural card.
        /// </summary>
        public static bool IsSequence(List<Card> cards, Card jokerCard)
        {
            if (cards == null || cards.Count < 3) return false;
            if (IsPureSequence(cards)) return true;

            List<Card> naturals = cards.Where(card => !IsJoker(card, jokerCard)).ToList();
            int jokers = cards.Count - naturals.Count;
            if (naturals.Count == 0 || cards.Count > RankCount) return false;
            if (naturals.Select(card => card.cardSuit).Distinct().Count() != 1) return false;

            return IsRun(naturals, aceLow: false, jokers: jokers) || IsRun(naturals, aceLow: true, jokers: jokers);
        }

        /// <summary>
        /// Three or four cards of one rank in different suits; jokers may stand in for missing
        /// suits. Wild cards may also be used at their own rank.
        /// </summary>
        public static bool IsSet(List<Card> cards, Card jokerCard)
        {
            if (cards == null || cards.Count < 3 || cards.Count > 4) return false;

            // All natural, wild cards taken at face value.
            if (cards.All(card => !card.joker) && IsSameRankDistinctSuits(cards)) return true;

            List<Card> naturals = cards.Where(card => !IsJoker(card, jokerCard)).ToList();
            return naturals.Count > 0 && IsSameRankDistinctSuits(naturals);
        }

        public static bool AllJokers(List<Card> cards, Card jokerCard)
        {
            return cards != null && cards.Count > 0 && cards.All(card => IsJoker(card, jokerCard));
        }

        private static bool IsSameRankDistinctSuits(List<Card> cards)
        {
            return cards.Select(card => card.cardRank).Distinct().Count() == 1
                   && cards.Select(card => card.cardSuit).Distinct().Count() == cards.Count;
        }

        /// <summary>
        /// Whether the cards, all of one suit, can be laid as one run using the given number of
        /// jokers for the gaps and the ends.
        /// </summary>
        private static bool IsRun(List<Card> cards, bool aceLow, int jokers)
        {
            // CARD_2 is 0 and ACE is 12; a low ace sits just below CARD_2.
            List<int> values = cards
                .Select(card => aceLow && card.cardRank == CardRankEnum.ACE ? -1 : (int)card.cardRank)
                .OrderBy(value => value)
                .ToList();

            if (values.Distinct().Count() != values.Count) return false;

            int span = values[values.Count - 1] - values[0] + 1;
            int gaps = span - values.Count;
            if (gaps > jokers) return false;

            // Spare jokers extend the run at either end; it must still fit in one ace-low or
            // ace-high row of 13 ranks.
            return span + (jokers - gaps) <= RankCount;
        }
    }
}
