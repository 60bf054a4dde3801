/*
 * Clears a seat's view when an entity loses its Player component, then flags that entity for
 * destruction.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Ludo
{
    public class PlayerLeaveSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public PlayerLeaveSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                Debug.Log("Player Leved..");
                // Hides or resets the seat so it no longer shows the departed player.
                entity.ludoPlayerView.value.SetPlayer(false);
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasLudoPlayerView;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            // Fires on removal, so Filter sees the entity after Player is gone and only checks
            // that a view is still attached.
            return context.CreateCollector(LudoMatcher.Player.Removed());
        }
    }
}
