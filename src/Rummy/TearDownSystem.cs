/*
 * On teardown, destroys every network entity that carries one of the listed listener components.
 * It then empties and resets the rummy context, so that nothing from this table remains for the
 * next one.
 */
using Entitas;

namespace Rummy
{
    /// <summary>
    /// Leaving the table drops the network listeners and resets the rummy context for the next table.
    /// </summary>
    public class TearDownSystem : ITearDownSystem
    {
        private readonly Contexts _contexts;
        private readonly IGroup<NetworkEntity> _listeners;

        public TearDownSystem(Contexts contexts)
        {
            _contexts = contexts;
            // Built once in the constructor. The group keeps tracking matching entities as they
            // are created later.
            _listeners = _contexts.network.GetGroup(NetworkMatcher.AnyOf(
                NetworkMatcher.AnyIntVarListener,
                NetworkMatcher.AnyDoubleVarListener,
                NetworkMatcher.AnySFSArrayVarListener,
                NetworkMatcher.AnySFSObjectVarListener,
                NetworkMatcher.AnyPingPongCommandListener
            ));
        }

        public void TearDown()
        {
            // GetEntities returns an array, so destroying entities while looping does not change
            // the sequence being iterated.
            foreach (var listener in _listeners.GetEntities())
            {
                listener.Destroy();
            }

            // All entities are destroyed before the creation index, the component pools and the
            // context itself are reset.
            _contexts.rummy.DestroyAllEntities();
            _contexts.rummy.ResetCreationIndex();
            _contexts.rummy.ClearComponentPools();
            _contexts.rummy.Reset();
        }
    }
}
