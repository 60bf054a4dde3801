/*
 * On teardown, destroys the network listener entities, then clears the poker context: it destroys
 * the entities, resets the creation index, clears the component pools and resets the context.
 */
using Entitas;

namespace Poker
{
	public class TearDownSystem : ITearDownSystem
	{
		private readonly Contexts _contexts;
		private readonly IGroup<NetworkEntity> _listners;
		
		public TearDownSystem(Contexts contexts)
		{
			_contexts = contexts;
			_listners = _contexts.network.GetGroup(NetworkMatcher.AnyOf(
				NetworkMatcher.AnyIntVarListener, 
				NetworkMatcher.AnyDoubleVarListener,
				NetworkMatcher.AnySFSArrayVarListener,
				NetworkMatcher.AnySFSObjectVarListener,
				NetworkMatcher.AnyPingPongCommandListener
			));
		}

		public void TearDown()
		{
			// GetEntities returns an array, so destroying entities inside the loop does not change
			// what is being iterated.
			foreach (var listener in _listners.GetEntities())
			{
				listener.Destroy();
			}
			
			_contexts.poker.DestroyAllEntities();
			_contexts.poker.ResetCreationIndex();
			_contexts.poker.ClearComponentPools();
			_contexts.poker.Reset();
		}
	}
}
