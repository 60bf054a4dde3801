/*
 * Shows a player's last dice number on the dice view when the player has RollDice set along with
 * Player, LudoPlayerView and LastDiceNumber.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Ludo
{
    public class RollDiceAnimationSystem : ReactiveSystem<LudoEntity>
    {
        public RollDiceAnimationSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity => {
                entity.ludoPlayerView.value.diceView.SetDiceNumber(entity.lastDiceNumber.Value);
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            // RollDice is checked again at execute time, so an entity that lost the flag since it
            // was collected is skipped.
            return entity.isPlayer && entity.hasLudoPlayerView && entity.hasLastDiceNumber && entity.isRollDice;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.LastDiceNumber,LudoMatcher.RollDice).AddedOrRemoved());
        }
    }
}
