using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Poker
{
	/// <summary>
	/// Starts a viewed player's turn progress when PlayerTurn is added and stops it when PlayerTurn
	/// is removed. For the local player, the start of a turn also plays the turn sound and vibrates
	/// the device.
	/// </summary>
	public class PlayerProgressSystem : ReactiveSystem<PokerEntity>
	{
		public PlayerProgressSystem(Contexts contexts) : base(contexts.poker)
		{
			
		}

		protected override void Execute(List<PokerEntity> entities)
		{
			entities.ForEach(entity =>
			{
				if (entity.isPlayerTurn)
				{
					if (entity.isPlayerSelf)
					{
						AudioService.Singleton.Play(SoundType.PlayerTurn, 0f);
						
						Handheld.Vibrate();
					}
					entity.playerView.Value.StartProgress();
				}
				else
				{
					entity.playerView.Value.StopProgress();
				}
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			// Checked again at execution, because the player may have lost its flag or view after
			// it was collected.
			return entity.isPlayer && entity.hasPlayerView;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.PlayerView, PokerMatcher.PlayerTurn).AddedOrRemoved());
		}
	}
}
