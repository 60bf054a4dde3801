/*
 * Starts or stops a player's turn visuals whenever that player enters or leaves the group of
 * entities with Player, LudoPlayerView, PlayerTurn, PlayerTurnCount and ViewIndex. Because the
 * PlayerTurn flag is part of that group, setting or clearing a player's turn flag triggers this
 * system. The player's turn state then picks between the two branches.
 */
using DG.Tweening;
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Ludo
{
    public class PlayerProgressSystem : ReactiveSystem<LudoEntity>
    {
        public PlayerProgressSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                LudoPlayerViewHolder playerView = entity.ludoPlayerView.value;
                UnityEngine.UI.Image diceActiveIndicator = playerView.diceView.diceActiveIndicator;
                DiceView dice = entity.ludoPlayerView.value.diceView;
                if (entity.isPlayerTurn)
                {
                    // The turn sound and vibration play only for the local player in online games;
                    // other seats get the visuals only.
                    if (entity.isPlayerSelf && !GameData.Offline)
                    {
                        AudioService.Singleton.Play(SoundType.PlayerTurn);
                        if (GameDefaults.VIBRATION)
                        {
                            Handheld.Vibrate();
                        }
                    }
                    playerView.StartProgress();
                    // Finishes any pending indicator tween, such as a delayed fade-in from an
                    // earlier turn end, so it cannot overwrite this fade-out.
                    diceActiveIndicator.DOComplete();
                    diceActiveIndicator.DOFade(0, 0.1f).From(1);
                }
                else
                {
                    playerView.StopProgress();
                    // When a turn ends, the indicator fades back to full alpha over 0.3 s after a
                    // 1.5 s delay.
                    diceActiveIndicator.DOFade(1, 0.3f).From(0).SetDelay(1.5f);
                }
                dice.DiceEnable(entity.isPlayerTurn);
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.PlayerTurn, LudoMatcher.PlayerTurnCount, LudoMatcher.ViewIndex).AddedOrRemoved());
        }
    }
}
