/*
 * Copies each server room variable onto the room entity. Execute reads the room entity once, so
 * InitializeRoomSystem must have created it beforehand. Each RoomVariable carrier is switched on
 * its name, the matching room component is replaced, and the carrier is marked for destruction. A
 * null variable or an unlisted name changes nothing on the room.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Poker
{
	public class RoomVariableSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts contexts;
		
		public RoomVariableSystem(Contexts contexts) : base(contexts.poker)
		{
			this.contexts = contexts;
		}
		
		protected override void Execute(List<PokerEntity> entities)
		{
			PokerEntity roomEntity = contexts.poker.roomEntity;
			entities.ForEach(entity =>
			{
				var roomVariable = entity.roomVariable.value;
				switch (roomVariable?.Name)
				{
					case "time":
						// Time drives CountDownTimerSystem and the start value of
						// NotificationSystem's countdown.
						roomEntity.ReplaceTime(roomVariable.GetIntValue());
						break;
					case "turnTime":
						roomEntity.ReplaceTurnTime(roomVariable.GetIntValue());
						break;
					case "gameState":
						roomEntity.ReplaceGameState(roomVariable.GetStringValue());
						break;
					case "small_blind":
						// Convert.ToSingle accepts the raw value whatever its numeric type. The
						// small blind is also passed to GameData.SetLimits.
						roomEntity.ReplaceSmallBlind(Convert.ToSingle(roomVariable.Value));
						GameData.SetLimits(roomEntity.smallBlind.Value);
						break;
					case "big_blind":
						roomEntity.ReplaceBigBlind(Convert.ToSingle(roomVariable.Value));
						break;
					case "currentBet":
						// BetButtonsHideShowSystem reads this to choose between Check, Call,
						// All-in and Raise.
						roomEntity.ReplaceCurrentBet(roomVariable.GetIntValue());
						break;
					case "mainPot":
						roomEntity.ReplaceRoomPotAmount(roomVariable.GetIntValue());
						break;
					case "sidePot":
						roomEntity.ReplaceSidePot(roomVariable.GetIntValue());
						break;
					case "communityCards":
						roomEntity.ReplaceCommunityCards(roomVariable.GetStringValue());
						break;
					case "handId":
                        roomEntity.ReplaceHandId(roomVariable.GetStringValue());
                        break;
					case "rounds": // Current round
						roomEntity.ReplaceRound(roomVariable.GetIntValue());
						break;
				}
				
				entity.isDestroy = true;
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasRoomVariable;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.RoomVariable);
		}
	}
}
