/*
 * Keeps the pot text in sync with room state. It collects room pot changes, including removals,
 * and the arrival of game-over and reset flags. Filter passes every entity, so each branch checks
 * its own components. The text is set only when room, pot amount and side pot are all present.
 * Game over hides the text and a reset shows it again.
 */
using System.Collections.Generic;
using Entitas;
using TMPro;

namespace Poker
{
    public class PotPointsDisplaySystem : ReactiveSystem<PokerEntity>
    {
        private readonly Contexts contexts;
        public PotPointsDisplaySystem(Contexts contexts) : base(contexts.poker)
        {
            this.contexts = contexts;
        }

        protected override void Execute(List<PokerEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var sidePotTextView = contexts.poker.refs.Value.textPotAmount;
                if (entity.isRoom && entity.hasRoomPotAmount && entity.hasSidePot)
                {
                    var textAmount = entity.roomPotAmount.value;
                    var textSide = entity.sidePot.Value;
                    // A zero pot clears the text; otherwise the amount goes on the first line and
                    // the side pot text on the second.
                    sidePotTextView.SetText(textAmount==0?string.Empty:$"<sprite=0> {textAmount:N0}\n{textSide}", true);
                }

                if (entity.isGameOver)
                {
                    sidePotTextView.gameObject.SetActive(false);
                }
                
                // Checked after game over, so an entity carrying both flags leaves the text
                // visible.
                if (entity.isResetGame)
                {
                    sidePotTextView.gameObject.SetActive(true);
                }
            });
        }

        protected override bool Filter(PokerEntity entity)
        {
            return true;
        }

        protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
        {
            return context.CreateCollector(
                PokerMatcher
                    .AllOf(
                        PokerMatcher.Room,
                        PokerMatcher.RoomPotAmount).
                    AddedOrRemoved(),

                PokerMatcher
                        .AllOf(PokerMatcher.GameOver)
                        .Added(),
                
                PokerMatcher
                    .AllOf(PokerMatcher.ResetGame)
                    .Added()
            );
        }
    }
}
