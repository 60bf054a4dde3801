/*
 * Clears network listener entities and wipes the ludo context when the game is torn down.
 */
using Entitas;
using UnityEngine;

namespace Ludo
{
    public class TearDownSystem : ITearDownSystem
    {
        private readonly Contexts _contexts;
        private readonly IGroup<NetworkEntity> _listners;

        public TearDownSystem(Contexts contexts)
        {
            _contexts = contexts;
            // Matches network entities that have any of these listener components.
            _listners = _contexts.network.GetGroup(NetworkMatcher.AnyOf(NetworkMatcher.AnyIntVarListener, NetworkMatcher.AnyDoubleVarListener, NetworkMatcher.AnySFSArrayVarListener, NetworkMatcher.AnySFSObjectVarListener,NetworkMatcher.AnyPingPongCommandListener));
        }

        public void TearDown()
        {
            // GetEntities returns an array snapshot, so destroying entities as they leave the
            // group does not disturb this loop.
            foreach (var entity in _listners.GetEntities())
            {
                entity.Destroy();
            }
            // Entities are destroyed before the creation index is reset and the component pools
            // are cleared.
            _contexts.ludo.DestroyAllEntities();
            _contexts.ludo.ResetCreationIndex();
            _contexts.ludo.ClearComponentPools();
            _contexts.ludo.Reset();
        }
    }
}
