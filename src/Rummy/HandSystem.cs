/*
 * Redraws the local player's hand whenever a PlayerCards or JokerCard component changes on the
 * player-self or room entity, passing the hand string and the cut joker card to
 * CardsSorter.Instance.ShowHand. Nothing is drawn until the player has cards and the room has a
 * joker card.
 */
using System.Collections.Generic;
using Entitas;

namespace Rummy
{
    /// <summary>
    /// Lays out the local player's hand, in the groups the server sends ("g1|g2|..."), whenever
    /// the hand or the cut joker changes.
    /// </summary>
    public class HandSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public HandSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            RummyContext context = _contexts.rummy;
            RummyEntity self = context.playerSelfEntity;
            RummyEntity room = context.roomEntity;
            // Expects the room entity to exist, since room is read without a null check.
            if (self == null || !self.hasPlayerCards || !room.hasJokerCard) return;

            // The collected entities are not read: one redraw from the current state covers any
            // number of changes in a frame.
            CardsSorter.Instance.ShowHand(self.playerCards.value, context.cards.value.GetCard(room.jokerCard.Value));
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.isPlayerSelf || entity.isRoom;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.AnyOf(RummyMatcher.PlayerCards, RummyMatcher.JokerCard));
        }
    }
}
