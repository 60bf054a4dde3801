/*
 * Shows or hides the bet panel in reaction to three events: the local player's turn flag being
 * added or removed, a reset-game entity, and a game-over entity.
 */
using System.Collections.Generic;
using Entitas;
using TeenPatti;
using UnityEngine;

namespace Poker
{
	public class BetButtonsPanelSystem : ReactiveSystem<PokerEntity>
	{
		private readonly BetPanelHandler _betPanel;

		public BetButtonsPanelSystem(Contexts contexts) : base(contexts.poker)
		{
			_betPanel = contexts.poker.refs.Value.betPanelHandler;
		}

		protected override void Execute(List<PokerEntity> entities)
		{
			entities.ForEach(entity =>
			{
				if (entity.isPlayer)
				{
					// When PlayerTurn is removed, isPlayerTurn is false, so the panel hides.
					_betPanel.ShowBetPanel(entity.isPlayerTurn);
				}

				if (entity.isResetGame)
				{
					_betPanel.ResetPanel();
				}

				if (entity.isGameOver)
				{
					_betPanel.ShowBetPanel(false);
				}
			});
		}

		/// <summary>
		/// Every collected entity is processed, and the flag checks in Execute decide what happens
		/// to it.
		/// </summary>
		protected override bool Filter(PokerEntity entity) => true;

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(
				PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.PlayerSelf, PokerMatcher.PlayerTurn).AddedOrRemoved(),
				PokerMatcher.ResetGame.Added(),
				PokerMatcher.GameOver.Added());
		}
	}
}
