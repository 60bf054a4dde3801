/*
 * Animates winnings from the pot to each winner. For every winning amount of every winner, a popup
 * is spawned under the player's view at the pot text's position. It shows the amount and moves to
 * the player over three seconds. The delay counter is shared across all winners, so popups are
 * staggered 0.8 s apart in a single sequence.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using TMPro;
using UnityEngine;

namespace Poker
{
    public class MoveCommissionPointsSystem : ReactiveSystem<PokerEntity>
    {
        private readonly Contexts _contexts;
        public MoveCommissionPointsSystem(Contexts contexts) : base(contexts.poker)
        {
            _contexts = contexts; }

        protected override void Execute(List<PokerEntity> entities)
        {
            var bootAmountView = _contexts.poker.refs.Value.textPotAmount;
            var bootAmountPrefab = _contexts.poker.pokerConfigs.value.bootAmountPopup;
            var delay = 0;
            entities.ForEach(entity =>
            {
                foreach (var amount in entity.winningAmounts.Value)
                {
                    // The parent transform is found by looking the winner's player id up in the
                    // context, not taken from the entity itself.
                    var parent = _contexts.poker.GetEntityWithPlayerId(entity.playerId.Value).playerView.Value.transform;
                    var winPointView = UnityEngine.Object.Instantiate(bootAmountPrefab, parent, false);
                    winPointView.transform.position = bootAmountView.transform.position;
                    // N0 formats with group separators and no decimals, for example 12500 shows as
                    // 12,500 under an English culture.
                    winPointView.SetText($"<sprite=0> {amount.amount:N0}");
                
                    winPointView.transform.DOMove(parent.position, 3f)
                        .SetDelay(delay*.8f)
                        .OnComplete(() =>
                    {
                        // Popups whose amount number is 0 linger 2 s after arriving; all others
                        // are removed after 0.5 s.
                        UnityEngine.Object.Destroy(winPointView.gameObject, amount.number==0 ? 2f : 0.5f);
                    });

                    delay++;
                }
            });
        }

        protected override bool Filter(PokerEntity entity)
        {
            return entity.isPlayer && entity.hasPlayerView && entity.isWinner;
        }

        protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
        {
            return context.CreateCollector(PokerMatcher.AllOf(
                PokerMatcher.Player,
                PokerMatcher.PlayerView,
                PokerMatcher.Winner
            ));
        }
    }
}
