/*
 * Turns each boot-collection command into one bet command per active player, then flags the
 * command entity for destruction. The system reacts to entities gaining a collect-boot command and
 * reads the current members of the active-player group at execute time. A player counts as active
 * only when it has the player, player-view and active components together.
 */
using Entitas;
using System.Collections.Generic;
namespace Ludo
{
    public class CollectBootSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        /// <summary>
        /// Players with all of Player, LudoPlayerView and PlayerActive. Group membership updates
        /// live, so whoever is active when the command is handled pays.
        /// </summary>
        private readonly IGroup<LudoEntity> _activePlayers;

        public CollectBootSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            _activePlayers = contexts.ludo.GetGroup(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.PlayerActive));
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // The boot is a float but bets are ints, so the cast truncates: 12.7 becomes 12.
                float boot = entity.collectBootCommand.value;
                foreach (LudoEntity player in _activePlayers)
                {
                    _contexts.ludo.CreateEntity().AddPlayerBetCommand(player.playerId.Value, (int)boot);
                }
                // Set only after a bet has been queued for every active player.
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasCollectBootCommand;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.CollectBootCommand));
        }

    }
}
