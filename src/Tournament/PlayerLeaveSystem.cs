/*
 * When the Player component is removed from the entity marked as the local player, flags that
 * entity for destruction and loads the Dashboard scene.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tournament
{
    public class PlayerLeaveSystem : ReactiveSystem<TournamentEntity>
    {
        private readonly Contexts _contexts;

        public PlayerLeaveSystem(Contexts contexts) : base(contexts.tournament)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<TournamentEntity> entities)
        {
            entities.ForEach(entity =>
            {
                Debug.Log("Player left..");
                
                entity.isDestroy = true;
                // The scene load is synchronous and happens once per collected entity.
                SceneManager.LoadScene("Dashboard");
            });
        }

        /// <summary>
        /// Removal of Player from other players' entities is filtered out, so only the local player
        /// leaving changes the scene.
        /// </summary>
        protected override bool Filter(TournamentEntity entity) => entity.isPlayerSelf;

        protected override ICollector<TournamentEntity> GetTrigger(IContext<TournamentEntity> context) =>
            context.CreateCollector(TournamentMatcher.Player.Removed());
    }
}
