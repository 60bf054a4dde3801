/*
 * Plays the end-of-game sound when a player's MainWinner state changes. It triggers when
 * Player-with-MainWinner is added or removed, and when ResetGame is added. For a player that is
 * currently main winner, it plays Win if that player is the local player and Lose otherwise.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Tournament
{
    public class WinParticlesEmitSystem : ReactiveSystem<TournamentEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<TournamentEntity> _players;

        public WinParticlesEmitSystem(Contexts contexts) : base(contexts.tournament)
        {
            _contexts = contexts;
            _players = contexts.tournament.GetGroup(TournamentMatcher.AllOf(TournamentMatcher.Player));
        }

        protected override void Execute(List<TournamentEntity> entities)
        {
            // Each async lambda runs synchronously until its first await, so the sound plays
            // during Execute itself.
            entities.ForEach(async (entity) =>
            {
                if (entity.isPlayer)
                {
                    if (entity.isMainWinner)
                    {
                        AudioService.Singleton.Play(entity.isPlayerSelf ? SoundType.Win : SoundType.Lose, 0);
                    }
                }
                
                if (!entity.isResetGame) return;
                
                await System.Threading.Tasks.Task.Delay(System.TimeSpan.FromMilliseconds(100));
            });
        }

        /// <summary>
        /// Every collected entity passes the filter, including those whose MainWinner was removed.
        /// Those fail the isMainWinner check and play nothing.
        /// </summary>
        protected override bool Filter(TournamentEntity entity) => true;

        protected override ICollector<TournamentEntity> GetTrigger(IContext<TournamentEntity> context) =>
            context.CreateCollector(
                TournamentMatcher.AllOf(TournamentMatcher.Player, TournamentMatcher.MainWinner).AddedOrRemoved(),
                TournamentMatcher.ResetGame.Added());
    }
}
