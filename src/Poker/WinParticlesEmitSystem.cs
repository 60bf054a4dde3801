/*
 * Shows and clears winner effects in poker. Adding or removing the main-winner flag on a player
 * with a view toggles the crown. A new main winner also turns on particles and plays a sound. A
 * reset later turns off particles for every player.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using System.Threading.Tasks;

namespace Poker
{
    public class WinParticlesEmitSystem : ReactiveSystem<PokerEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<PokerEntity> _players;
        public WinParticlesEmitSystem(Contexts contexts) : base(contexts.poker)
        {
            _contexts = contexts;
            _players = contexts.poker.GetGroup(PokerMatcher.Player);
        }
        
        protected override void Execute(List<PokerEntity> entities)
        {
            // The async lambda makes each call fire-and-forget, so Execute returns before any
            // reset delay ends.
            entities.ForEach(async entity =>
            {
                if (entity.isPlayer)
                {
                    if (entity.isMainWinner)
                    {
                        entity.playerView.Value.winningParticles.SetActive(true);
                        entity.playerView.Value.crownImage.SetActive(true);
                        // The win sound plays only when the main winner is the local player; other
                        // clients hear the lost sound.
                        AudioService.Singleton.Play(entity.isPlayerSelf ? SoundType.GameWon : SoundType.GameLost );
                    }
                    else if (!entity.isMainWinner)
                    {
                        // Reached when the flag was removed, clearing the crown but leaving
                        // particles until a reset.
                        entity.playerView.Value.crownImage.SetActive(false);
                    }
                }

                // Only reset entities go on to clear particles; player updates stop here.
                if (!entity.isResetGame)
                {
                    return;
                }
                // Clears particles 100 ms after the reset, for every grouped player that still has
                // a view.
                await Task.Delay(TimeSpan.FromMilliseconds(100));
                foreach (var player in _players)
                {
                    if (player.hasPlayerView)
                    {
                        player.playerView.Value.winningParticles.SetActive(false);
                    }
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
                PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.PlayerView, PokerMatcher.MainWinner)
                    .AddedOrRemoved(),
                PokerMatcher.ResetGame.Added());
        }
    }
}
