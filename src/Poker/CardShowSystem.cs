/*
 * Turns game events into card reveal commands that VisibleCardSystem consumes. The local player's
 * cards are queued once their view and cards are present. A result that is not final queues a
 * reveal for every player with a view and cards who has not folded. Each command carries a player
 * id and a hideAfter of 0.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Poker
{
	public class CardShowSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;
		
		public CardShowSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}
		
		protected override void Execute(List<PokerEntity> entities)
		{
			entities.ForEach(entity =>
			{
				// When player sits down..
				if (entity.isPlayer && entity.hasPlayerCards)
				{
					_contexts.poker.CreateEntity().AddCardShowCommand(entity.playerId.Value, 0);;
				}
				
				// The trigger also fires when the command is removed, and by then the component is
				// gone, so this return skips that case.
				if (!entity.hasResultDeclareCommand) return;
				// Will be purposefully handled by game result
		        if (entity.resultDeclareCommand.isGameOver) return;

				// Queried at execution time, so only players who still have a view and cards are
				// included.
				IEnumerable<PokerEntity> players = _contexts.poker.GetEntities(PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.PlayerView, PokerMatcher.PlayerCards));
				foreach (PokerEntity p in players)
				{
					if (!p.isPlayerPack)
					{
						_contexts.poker.CreateEntity().AddCardShowCommand(p.playerId.Value, 0);;
					}
				}
			});
		}

		protected override bool Filter(PokerEntity entity) => true;
		
		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(
				PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.PlayerView, PokerMatcher.PlayerCards, PokerMatcher.PlayerSelf).AddedOrRemoved(),
				PokerMatcher.ResultDeclareCommand.AddedOrRemoved()
			);
		}
	}
}
