/*
 * Rebinds the joker view and the discard pile view whenever the room's JokerCard or DiscardPile
 * changes, using the card set stored in the context. The joker card is passed to every Bind call.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Rummy
{
    /// <summary>
    /// Shows the cut joker and the top (last) card of the discard pile; an empty pile hides it.
    /// </summary>
    public class TableCardsSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public TableCardsSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            RummyContext context = _contexts.rummy;
            RummyEntity room = context.roomEntity;
            Cards cards = context.cards.value;
            Refs refs = context.refs.Value;
            // Without a non-blank joker nothing is rebound, not even the discard pile.
            if (!room.hasJokerCard || string.IsNullOrWhiteSpace(room.jokerCard.Value)) return;

            Card jokerCard = cards.GetCard(room.jokerCard.Value);
            refs.jokerCard.Bind(jokerCard, jokerCard, false);

            // A room without a DiscardPile component is treated as an empty pile.
            List<Card> pile = room.hasDiscardPile ? cards.GetCards(room.discardPile.Value) : new List<Card>();
            refs.discardPileCard.gameObject.SetActive(pile.Any());
            if (pile.Any())
            {
                // Only the last card of the parsed pile is shown. For example, a pile of three
                // cards shows the third.
                refs.discardPileCard.Bind(pile.Last(), jokerCard, false);
            }
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.isRoom;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            // Fires on either component being added or replaced, so one Execute handles a joker
            // change, a pile change, or both together.
            return context.CreateCollector(RummyMatcher.AnyOf(RummyMatcher.JokerCard, RummyMatcher.DiscardPile));
        }
    }
}
