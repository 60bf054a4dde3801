/*
 * Applies server room-variable updates to the single room entity. Each incoming entity holds one
 * variable and is flagged for destruction after handling, even when the variable is null or its
 * name is not recognized. Most names replace one room component. The game-state change and the
 * super-over flag also trigger side effects: joining a voice channel and showing a panel.
 */
using Entitas;
using Sfs2X.Entities.Variables;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Ludo
{
    public class RoomVariableSystem : ReactiveSystem<LudoEntity>
    {
        Contexts contexts = null;
        public RoomVariableSystem(Contexts contexts) : base(contexts.ludo)
        {
            this.contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // The room entity is read once per batch through the context's room accessor.
            LudoEntity roomEntity = contexts.ludo.roomEntity;
            entities.ForEach(entity => {
                var variable = entity.roomVariable.value;
                if (variable != null)
                {
                    switch (variable.Name)
                    {
                        case "time":
                            roomEntity.ReplaceTime(variable.GetIntValue());
                            break;

                        case "gameState":
                            // The new state is stored first, so countdown and other state-driven
                            // systems see it whatever happens next.
                            roomEntity.ReplaceGameState(variable.GetStringValue());
                            
                            if (variable.GetStringValue() == "CollectBootAmount" && GameData.PrivateRoom)
                            {
                                // In private rooms, reaching "CollectBootAmount" joins voice chat,
                                // passing the room's hand id as both arguments. That id is set by
                                // the "roomId" variable.
                                VoiceChatManager.instance.JoinChannel(roomEntity.handId.value, roomEntity.handId.value);
                            }
                           
                            break;

                        case "boot":
                            roomEntity.ReplaceRoomBoot(Convert.ToSingle(variable.Value));
                            break;

                        case "amount":
                            roomEntity.ReplaceRoomPotAmount(Convert.ToSingle(variable.Value));
                            break;
                        case "roomId":
                            roomEntity.ReplaceHandId(variable.GetStringValue());
                            break;
                        case "over":
                            roomEntity.ReplaceLudoOverBall(variable.GetStringValue());
                            break;


                        case "remain_over":
                            roomEntity.ReplaceLudoRemaingOver(variable.GetStringValue());
                            break;
                        case "super_over":
                            // Only a true value shows the panel; false does nothing.
                            if (variable.GetBoolValue())
                            {
                                DrawMessagePanel.Instance.Show();
                            }
                            break;
                        // Unrecognized names are ignored without logging.
                        default:
                            break;
                    }
                }
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasRoomVariable;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.RoomVariable);
        }
    }
}
