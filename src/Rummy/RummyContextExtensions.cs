namespace Rummy
{
    /// <summary>
    /// Questions about the local player's state at the rummy table; all are false (or 0) while
    /// the local player has no entity.
    /// </summary>
    public static class RummyContextExtensions
    {
        public static bool IsActiveSelf(this RummyContext context)
        {
            RummyEntity self = context.playerSelfEntity;
            return self != null && self.isPlayerActive;
        }

        public static bool IsMyDeclared(this RummyContext context)
        {
            RummyEntity self = context.playerSelfEntity;
            return self != null && self.isDeclared;
        }

        public static bool IsMyTurnArrangeCards(this RummyContext context)
        {
            RummyEntity self = context.playerSelfEntity;
            return self != null && self.isTurnArrangeCards;
        }

        /// <summary>
        /// My turn, before I have taken a card from the deck or the discard pile.
        /// </summary>
        public static bool IsMyTurnAndCardNotRequested(this RummyContext context)
        {
            RummyEntity self = context.playerSelfEntity;
            return self != null && self.isPlayerTurn && !self.isCardRequested;
        }

        /// <summary>
        /// My turn, after I have taken a card, so one must be discarded or the hand declared.
        /// </summary>
        public static bool IsMyTurnAndCardRequested(this RummyContext context)
        {
            RummyEntity self = context.playerSelfEntity;
            return self != null && self.isPlayerTurn && self.isCardRequested;
        }

        public static float GetMyDropAmount(this RummyContext context)
        {
            RummyEntity self = context.playerSelfEntity;
            return self != null && self.hasDropAmount ? self.dropAmount.Value : 0;
        }
    }
}
