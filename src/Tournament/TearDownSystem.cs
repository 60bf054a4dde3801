/*
 * On teardown, destroys the network entities holding listeners for int, double, SFSArray,
 * SFSObject and ping-pong events. It then empties the tournament context: destroys its entities,
 * restarts the creation index, clears the component pools and resets the context.
 */
using Entitas;

namespace Tournament
{
	public class TearDownSystem : ITearDownSystem
	{
		private readonly Contexts _contexts;
		private readonly IGroup<NetworkEntity> _listners;

		public TearDownSystem( Contexts contexts )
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
			// GetEntities returns an array snapshot, so destroying entities inside the loop does
			// not disturb the iteration.
			foreach ( var entity in _listners.GetEntities() )
			{
				entity.Destroy();
			}
			
			_contexts.tournament.DestroyAllEntities();
			_contexts.tournament.ResetCreationIndex();
			_contexts.tournament.ClearComponentPools();
			_contexts.tournament.Reset();
		}
	}
}
