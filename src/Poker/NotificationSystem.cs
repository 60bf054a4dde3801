/*
 * Translates server notifications into one-frame command entities and sets the waiting panel's
 * visibility. Execute reads the game-state key of each notification, and the matching case creates
 * entities that other systems react to, such as the reset-game entity that BetButtonsPanelSystem
 * uses and the result command that CardShowSystem uses. The notification itself is then marked for
 * destruction. A notification without that key, or with a state not listed here, is only
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Poker
{
	public class NotificationSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;
		public NotificationSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}

		protected override void Execute(List<PokerEntity> entities)
		{
			entities.ForEach(entity =>
			{
				var data = entity.notification.value;

                if (data.ContainsKey("game-state"))
                {
                    string state = data.GetUtfString("game-state");
                    GameObject waitingPanel = _contexts.poker.refs.Value.waitingForPlayerPanel;
                    switch (state)
                    {
                        // Stop is the only state that shows the waiting-for-players panel; every
                        // other listed state hides it. Stop, Start and CountDown each create a
                        // reset-game entity that is marked for destruction, so it lives only until
                        // the destroy step runs.
                        case "Stop":
                            PokerEntity stopReset = _contexts.poker.CreateEntity();
                            stopReset.isResetGame = true;
                            stopReset.isDestroy = true;
                            waitingPanel.SetActive(true);
                            break;
                        case "Start":
                            PokerEntity startReset = _contexts.poker.CreateEntity();
                            startReset.isResetGame = true;
                            startReset.isDestroy = true;
                            waitingPanel.SetActive(false);
                            break;
                        case "CountDown":
                            PokerEntity countDownReset = _contexts.poker.CreateEntity();
                            countDownReset.isResetGame = true;
                            countDownReset.isDestroy = true;
                            
                            // The countdown start value comes from the room's Time. It stays 0
                            // when there is no room entity or when the room has no Time.
                            int startTimer = 0;
                            if (_contexts.poker.isRoom && _contexts.poker.roomEntity.hasTime) {
                                startTimer = _contexts.poker.roomEntity.time.value;
                            }
                            _contexts.poker.CreateEntity().AddStartCountDown(startTimer);
                            waitingPanel.SetActive(false);
                            break;
                        case "CollectBootAmount":
                            data.GetInt("boot");
                            _contexts.poker.CreateEntity();
                            waitingPanel.SetActive(false);
                            break;
                        case "DistributeCards":
                            waitingPanel.SetActive(false);
                            break;
                        case "Result":
                            // game_over is passed on so CardShowSystem can skip its reveal on the
                            // final result. A GameOver entity is created alongside it for the bet
                            // panel.
                            bool isGameOver = data.GetBool("game_over");
                            PokerEntity resultCommand = _contexts.poker.CreateEntity();
                            resultCommand.AddResultDeclareCommand(isGameOver);
                            resultCommand.isDestroy = true;
                            
                            PokerEntity gameOver = _contexts.poker.CreateEntity();
                            gameOver.isGameOver = true;
                            gameOver.isDestroy = true;
                            
                            waitingPanel.SetActive(false);
                            break;
                        case "Running":
                            // Unlike the other entities created here, the DistributeCard entity is
                            // not marked for destruction in this system.
                            _contexts.poker.CreateEntity().isDistributeCard = true;
                            
                            PokerEntity gameRunning = _contexts.poker.CreateEntity();
                            gameRunning.isGameRunning = true;
                            gameRunning.isDestroy = true;
                            
                            waitingPanel.SetActive(false);
                            break;
                    }
                }
				
				entity.isDestroy = true;
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasNotification;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.AllOf(PokerMatcher.Notification));
		}
	}
}
