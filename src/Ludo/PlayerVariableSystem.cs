/*
 * Applies server user-variable updates to player entities. Each incoming entity carries a user id
 * and one variable, and is flagged for destruction once handled. The player is found by its id,
 * and the variable's name picks which component or flag to set. Token updates are merged into the
 * existing list when the player already has four tokens, so only real changes trigger token-driven
 * systems.
 */
using Entitas;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ludo
{
    public class PlayerVariableSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        public PlayerVariableSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var uid = entity.playerVariable.userId;
                var variable = entity.playerVariable.value;
                // This is an indexed lookup by player id, and it returns null when no player has
                // that id.
                var player = _contexts.ludo.GetEntityWithPlayerId(uid);
                if (null == player || null == variable)
                {
                    // The update is dropped, not retried, when the player or the variable is
                    // missing.
                    Debug.LogError($"Player id {uid} does not exists in entitas..");
                    entity.isDestroy = true;
                    return;
                }

                switch (variable.Name)
                {
                    case "isActive":
                        player.isPlayerActive = variable.GetBoolValue();
                        break;

                    case "chips":
                        // Convert.ToSingle takes whatever numeric type the variable holds and
                        // converts it to float.
                        player.ReplacePlayerChips(Convert.ToSingle(variable.Value));
                        break;

                    case "slot":
                        if (player.isPlayerSelf)
                        {
                            // For the local player the seat is also stored context-wide as MySlot,
                            // before the player's own Slot.
                            _contexts.ludo.ReplaceMySlot(variable.GetIntValue());
                        }
                        player.ReplaceSlot(variable.GetIntValue());
                        break;

                    case "turn":
                        player.isPlayerTurn = variable.GetBoolValue();
                        break;

                    case "winner":
                        player.isWinner = variable.GetBoolValue();
                        break;

                    case "rollDice":
                        player.isRollDice = variable.GetBoolValue();
                        break;

                    case "moveToken":
                        player.isMoveToken = variable.GetBoolValue();
                        break;

                    case "enableRoll":
                        player.isEnableRoll = variable.GetBoolValue();
                        break;

                    case "lastWinningAmount":
                        player.ReplaceLastWinningAmount(Convert.ToSingle(variable.Value));
                        break;

                    case "turnCount":
                        player.ReplacePlayerTurnCount(variable.GetIntValue());
                        break;

                    case "timeouts":
                        player.ReplaceTimeouts(variable.GetIntValue());
                        break;

                    case "lastDiceNumber":
                        player.ReplaceLastDiceNumber(variable.GetIntValue());
                        break;

                    case "lastTokenNumber":
                        player.ReplaceLastTokenNumber(variable.GetIntValue());
                        break;

                    case "tokens":
                        ISFSArray tokens = variable.GetSFSArrayValue();
                        List<Token> _tokens = new List<Token>();
                        for (int index = 0; index < tokens.Count; index++)
                        {
                            _tokens.Add(Token.FromSfsObject(tokens.GetSFSObject(index)));
                        }

                        // Merge path: each incoming token replaces the stored token with the same
                        // id only when its values differ. Incoming ids not already present are
                        // ignored here, and replaced tokens move to the end of the list.
                        if (player.hasTokens && player.tokens.Value.Count == 4)
                        {
                            List<Token> oldTokens = player.tokens.Value;
                            bool replaceTokens = false;
                            foreach (Token newToken in _tokens)
                            {
                                // Tokens are matched by id, not by position, which is also how
                                // token views are indexed elsewhere.
                                Token oldToken = oldTokens.Find((x) => x.id == newToken.id);
                                if (oldToken != null && !newToken.EqualsValues(oldToken))
                                {
                                    oldTokens.Remove(oldToken);
                                    oldTokens.Add(newToken);
                                    replaceTokens = true;
                                }
                            }
                            // When nothing differs, Replace is skipped entirely, so
                            // token-triggered systems are not fired for a no-op update. This break
                            // leaves the switch.
                            if (!replaceTokens)
                            {
                                break;
                            }
                            // The same list instance is mutated and passed back in, so the replace
                            // still raises a change for reactive systems.
                            player.ReplaceTokens(oldTokens);
                            break;
                        }
                        // Used when there is no token list yet or it does not hold four tokens,
                        // and takes the server list as is.
                        player.ReplaceTokens(_tokens);
                        break;

                    case "displayName":
                        player.ReplacePlayerName(variable.GetStringValue());
                        break;

                    case "imageUrl":
                        player.ReplacePlayerProfilePic(variable.GetStringValue());
                        break;
                    case "characterName":
                        player.ReplaceCharacterName(variable.GetStringValue());
                        break;
                    case "signupBonus":
                        player.ReplaceSignupBonus(variable.GetDoubleValue());
                        break;
                    default:
                        // Unknown variable names are logged, and the command entity is still
                        // destroyed below.
                        Debug.LogError($"Unhandled Variable [Name:{variable.Name}, Value:{variable.Value}]");
                        break;
                }
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasPlayerVariable;
        }
       
        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.PlayerVariable);
        }
    }
}
