/*
 * Copies each RoomVariable entity onto the single room entity, choosing the component by the
 * variable's name, then flags the variable entity for destruction. A gameState change also sets
 * the Declaring flag and toggles the waiting-for-player panel. It can also create a one-frame
 * event entity. Such entities are created already flagged isDestroy, so the event systems that
 * RummySystems runs before DestroySystem see them for exactly one frame.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Rummy
{
    /// <summary>
    /// Copies the server's room variables onto the room entity. A new deal ("Start", "CountDown")
    /// resets the seats and a "Result" ends the hand.
    /// </summary>
    public class RoomVariableSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public RoomVariableSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            RummyEntity roomEntity = _contexts.rummy.roomEntity;
            entities.ForEach(entity =>
            {
                var roomVariable = entity.roomVariable.value;
                // A null variable switches on null and matches no case, and so do unknown names.
                // Either way the entity is still destroyed below.
                switch (roomVariable?.Name)
                {
                    case "gameState":
                        string state = roomVariable.GetStringValue();
                        // True only for "Declaring", so any other state clears the flag.
                        roomEntity.isDeclaring = state == "Declaring";
                        roomEntity.ReplaceGameState(state);
                        // The panel is shown only in the "Stop" state and hidden in every other
                        // state.
                        _contexts.rummy.refs.Value.waitingForPlayerPanel.SetActive(state == "Stop");
                        if (state == "Start" || state == "CountDown")
                        {
                            RummyEntity reset = _contexts.rummy.CreateEntity();
                            reset.isResetGame = true;
                            reset.isDestroy = true;
                        }
                        else if (state == "Result")
                        {
                            RummyEntity gameOver = _contexts.rummy.CreateEntity();
                            gameOver.isGameOver = true;
                            gameOver.isDestroy = true;
                        }
                        break;
                    case "time":
                        roomEntity.ReplaceTime(roomVariable.GetIntValue());
                        break;
                    case "turnTime":
                        roomEntity.ReplaceTurnTime(roomVariable.GetIntValue());
                        break;
                    case "points":
                        // The room variable "points" is stored as RoomBoot through
                        // Convert.ToSingle, so either an int or a double value is accepted.
                        roomEntity.ReplaceRoomBoot(Convert.ToSingle(roomVariable.Value));
                        break;
                    case "jokerCard":
                        roomEntity.ReplaceJokerCard(roomVariable.GetStringValue());
                        break;
                    case "discardPile":
                        roomEntity.ReplaceDiscardPile(roomVariable.GetStringValue());
                        break;
                    case "handId":
                        roomEntity.ReplaceHandId(roomVariable.GetStringValue());
                        break;
                    case "lastHand":
                        roomEntity.ReplaceLastHand(roomVariable.GetStringValue());
                        break;
                }

                // Runs after the switch for every entity, including null and unhandled variables.
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasRoomVariable;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.RoomVariable);
        }
    }
}
