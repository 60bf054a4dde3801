using System.Collections.Generic;
using Entitas;

namespace Poker
{
	/// <summary>
	/// Shows a player's hole cards on request; the command value is the player id, and hideAfter is
	/// passed to the view.
	/// </summary>
	public class VisibleCardSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;
		
		public VisibleCardSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}
		
		protected override void Execute(List<PokerEntity> entities)
		{
			foreach (PokerEntity entity in entities)
			{
				// An empty id is a no-op, but the command entity is still destroyed.
				if (!string.IsNullOrEmpty(entity.cardShowCommand.value))
				{
					PokerEntity player = _contexts.poker.GetEntityWithPlayerId(entity.cardShowCommand.value);
					// An id with no player (one who left), folded or inactive players, or ones
					// without a view or cards, never have their cards revealed.
					if (player != null && player.isPlayerActive && !player.isPlayerPack && player.hasPlayerView && player.hasPlayerCards)
					{
						string cards = player.playerCards.value;
						player.playerView.Value.ShowCards(cards, entity.cardShowCommand.hideAfter);	
					}
				}
				entity.isDestroy = true;
			}
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasCardShowCommand;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.CardShowCommand);
		}
	}
}
