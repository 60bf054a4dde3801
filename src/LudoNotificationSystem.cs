/*
 * Translates server game-state notifications into one-shot command entities in the ludo context.
 * The system reacts to entities carrying a Notification component and reads the "game-state"
 * string from each one. A switch then creates the matching flag or command entities and shows or
 * hides the waiting-for-player panel. Most command entities are flagged isDestroy as soon as they
 * are created, so they act as one-off signals to other systems. The notification entity itself is
 * always flagged for destruction after it is handled.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;

public class LudoNotificationSystem : ReactiveSystem<LudoEntity>
{
    readonly Contexts _contexts;

    public LudoNotificationSystem(Contexts contexts) : base(contexts.ludo)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        entities.ForEach(
            entity =>
            {
                ISFSObject notification = entity.notification.value;
                
                // A notification without a game-state key produces no commands and is simply
                // destroyed.
                if (notification.ContainsKey("game-state"))
                {
                    string command = notification.GetUtfString("game-state");

                    // The time value is read for every state, but only CountDown uses it.
                    int timer = notification.GetInt("time");

                    // Unrecognised state strings match no case, so nothing is created apart from
                    // the destroy flag below.
                    switch (command)
                    {
                        case "Stop":
                            {
                                LudoEntity resetGame = _contexts.ludo.CreateEntity();
                                resetGame.isResetGame = true;
                                resetGame.isDestroy = true;
                                
                                // Stop is the only state that shows the waiting panel; every other
                                // handled state hides it.
                                _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(true);
                                
                                break;
                            }
                        case "Start":
                            {
                                LudoEntity resetGame = _contexts.ludo.CreateEntity();
                                resetGame.isResetGame = true;
                                resetGame.isDestroy = true;

                                _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);
                                
                                break;
                            }
                        case "CountDown":
                            {
                                // CountDown first resets the game and then starts a countdown from
                                // the server time.
                                LudoEntity resetGame = _contexts.ludo.CreateEntity();
                                resetGame.isResetGame = true;
                                resetGame.isDestroy = true;

                                // For example, a time of 10 yields a StartCountDown component with
                                // 10.
                                _contexts.ludo.CreateEntity().AddStartCountDown(timer);

                                _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);
                                
                                break;
                            }
                        case "CollectBootAmount":
                            {
                                // The boot value is read as an untyped object and converted with
                                // Convert.ToSingle, so an int boot of 50 becomes 50f.
                                float value = Convert.ToSingle(notification.GetData("boot").Data);

                                LudoEntity collectBootCommand = _contexts.ludo.CreateEntity();
                                collectBootCommand.AddCollectBootCommand(value);
                                collectBootCommand.isDestroy = true;

                                _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);

                                break;
                            }
                        case "Result":
                            {
                                // The game_over value is passed into ResultDeclareCommand, while a
                                // GameOver flag entity is created whatever that value is.
                                bool game_over = notification.GetBool("game_over");

                                LudoEntity resultDeclareCommand = _contexts.ludo.CreateEntity();
                                resultDeclareCommand.AddResultDeclareCommand(game_over);
                                resultDeclareCommand.isDestroy = true;
                                
                                LudoEntity gameOver = _contexts.ludo.CreateEntity();
                                gameOver.isGameOver = true;
                                gameOver.isDestroy = true;

                                _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);

                                break;
                            }
                        case "Running":
                            {
                                // Running only signals that play is under way and hides the
                                // waiting panel.
                                LudoEntity gameRunningCommand = _contexts.ludo.CreateEntity();
                                gameRunningCommand.isGameRunning = true;
                                gameRunningCommand.isDestroy = true;
                                _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);
                                break;
                            }
                    }
                }
                // The notification entity is flagged for every state, so each notification is
                // processed once.
                entity.isDestroy = true;
            }
        );
    }

    protected override bool Filter(LudoEntity entity)
    {
        return entity.hasNotification;
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
    {
        // The collector fires when a Notification component is added to an entity.
        return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Notification));
    }
}
