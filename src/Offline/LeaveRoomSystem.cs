/*
 * Leaves the room by loading a scene. Each entity that gains the LeaveRoomCommand flag loads the
 * scene named by the network context's sceneToLoad value.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine.SceneManagement;

namespace Offline
{
    public class LeaveRoomSystem : ReactiveSystem<NetworkEntity>
    {
        public LeaveRoomSystem(Contexts contexts) : base(contexts.network)
        {
            _contexts = contexts;
        }

        readonly Contexts _contexts;

        protected override void Execute(List<NetworkEntity> entities)
        {
            // When several commands are collected together, each one loads the same scene again.
            entities.ForEach(entity =>
            {
                SceneManager.LoadScene(_contexts.network.sceneToLoad.value);
            });
        }

        protected override bool Filter(NetworkEntity entity) => entity.isLeaveRoomCommand;

        protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context)
        {
            return context.CreateCollector(NetworkMatcher.LeaveRoomCommand);
        }
    }
}
