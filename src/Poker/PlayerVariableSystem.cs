/*
 * Applies each server user variable to its player entity. A PlayerVariable entity carries a user
 * id and a SmartFox UserVariable. Execute finds the player by that id, maps the variable's name to
 * a component or flag replacement, and marks the carrier entity for destruction. Those
 * replacements are what AddPlayerSystem, CardShowSystem and the other player systems react to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Language;
using Entitas;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Poker
{
	public class PlayerVariableSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;
		
		public PlayerVariableSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}
		
		protected override void Execute(List<PokerEntity> entities)
		{
			entities.ForEach(entity =>
			{
				string userId = entity.playerVariable.userId;
				UserVariable pVariable = entity.playerVariable.value;

				PokerEntity player = _contexts.poker.GetEntityWithPlayerId(userId);
				if (player == null)
				{
					// A variable for an unknown id is logged and its carrier destroyed, so that
					// update is dropped.
					Debug.LogError("Player id " + userId + " does not exists in entitas..");
					entity.isDestroy = true;
					return;
				}

				switch (pVariable.Name)
				{
					// lastBet is accepted but changes nothing.
					case "lastBet":
						break;
					case "isActive":
						player.isPlayerActive = pVariable.GetBoolValue();
						break;
					case "chips":
						player.ReplacePlayerChips(pVariable.GetIntValue());
						break;
					case "pendingBet":
						player.ReplacePendingBet(pVariable.GetIntValue());
						break;
					case "slot":
						// For the local player, the context-wide MySlot is set as well as the
						// player's own Slot.
						if (player.isPlayerSelf)
						{
							_contexts.poker.ReplaceMySlot(pVariable.GetIntValue());
						}
						player.ReplaceSlot(pVariable.GetIntValue());
						break;
					case "turn":
						// Setting or clearing this flag drives PlayerProgressSystem and the bet
						// panel.
						player.isPlayerTurn = pVariable.GetBoolValue();
						break;
					case "dealer":
						player.isPlayerDealer = pVariable.GetBoolValue();
						break;
					case "fold":
						player.isPlayerPack = pVariable.GetBoolValue();
						break;
					case "lastAction":
						string lastAction = pVariable.GetStringValue();
						lastAction = LanguageManager.Convert(lastAction);
						player.ReplacePlayerLastAction(lastAction);
						break;
					case "cards":
						player.ReplacePlayerCards(pVariable.GetStringValue());
						break;
					case "winner":
						player.isWinner = pVariable.GetBoolValue();
						break;
					case "mainWinner":
						player.isMainWinner = pVariable.GetBoolValue();
						break;
					case "winningAmounts":
						string amounts = pVariable.GetStringValue();
						// An empty or null string leaves the previous winning amounts in place.
						if (!string.IsNullOrEmpty(amounts))
						{
							// Example: "1 250.5, 2 100" becomes pot 1 winning 250.5 and pot 2
							// winning 100. Numbers are parsed with the invariant culture, so '.'
							// is the decimal point. Each entry needs at least two numbers, and the
							// Select only runs when ToList is called.
							IEnumerable<PotWin> potWins = amounts.Split(',')
								.Select(x =>
								{
									var breakUp = x.Trim().Split(' ').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToList();
									return new PotWin
									{
										number = (int) breakUp[0],
										amount = breakUp[1]
									};
								});
							player.ReplaceWinningAmounts(potWins.ToList());
						}
						break;
					case "turnCount":
						player.ReplacePlayerTurnCount(pVariable.GetIntValue());
						break;
					case "isSitOut":
						player.isPlayerSitOut = pVariable.GetBoolValue();
						break;
					case "displayName":
						player.ReplacePlayerName(pVariable.GetStringValue());
						break;
					default:
						// An unknown name is logged, and the carrier is still marked for
						// destruction below.
						Debug.LogError($"Unhandled Variable [Name:{pVariable.Name}, Value:{pVariable.Value}]");
						break;
				}
				
				entity.isDestroy = true;
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasPlayerVariable;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.PlayerVariable);
		}
	}
}
