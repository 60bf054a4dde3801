/*
 * Rebuilds the local player's betting buttons every frame. It starts from a reset panel, then
 * chooses buttons from the room's current bet and the player's chips.
 */
using Entitas;
using TeenPatti;
using UnityEngine;

namespace Poker
{
	public class BetButtonsHideShowSystem : IExecuteSystem
	{
		private readonly Contexts _contexts;
		private readonly BetPanelHandler _betPanel;
		
		public BetButtonsHideShowSystem(Contexts contexts)
		{
			_contexts = contexts;
			_betPanel = _contexts.poker.refs.Value.betPanelHandler;
		}
		
		public void Execute()
		{
			var c = _contexts.poker;
			// Should be true only for the player
			if (!c.isPlayerSelf) return;
			
			PokerEntity pEntity = c.playerSelfEntity;

			// The reset runs before the early return, so with no current bet the panel stays
			// reset.
			_betPanel.ResetPanel();
			
			if (!c.roomEntity.hasCurrentBet) return;

			if (c.roomEntity.currentBet.Value == 0)
			{
				_betPanel.btnCheck.gameObject.SetActive(true);
			}
			else
			{
				_betPanel.btnCall.gameObject.SetActive(true);
			}

			// Example: with a current bet of 100, 125 chips gives 125 <= 125, so All-in shows; 126
			// chips shows the raise panel instead.
			if (pEntity.playerChips.value <= (c.roomEntity.currentBet.Value + 25))
			{
				_betPanel.btnAllIn.gameObject.SetActive(true);
			}
			else
			{
				_betPanel.panelRaise.SetActive(true);
			}
		}
	}
}
