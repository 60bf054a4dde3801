/*
 * Cleans up a player whose Player flag is removed while a view is still attached. It destroys the
 * view, shows the empty slot again and marks the entity for destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Poker
{
	public class PlayerLeaveSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;

		public PlayerLeaveSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}

		protected override void Execute(List<PokerEntity> entities)
		{
			var slotsManager = SlotsManager.Instance;
			entities.ForEach(entity =>
			{
				Debug.Log("Player left..");
				
				// Destroy player view
				Object.Destroy(entity.playerView.Value.gameObject);
				slotsManager.GetSlot(entity.slot.value).Show();
				entity.isDestroy = true;

				// When the departing player is the local one, the scene named in the network
				// context is loaded.
				if (entity.isPlayerSelf)
				{
					SceneManager.LoadScene(_contexts.network.sceneToLoad.value);
				}
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasPlayerView;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.Player.Removed());
		}
	}
}
