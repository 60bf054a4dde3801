/*
 * Applies each PlayerVariable entity, a server user variable paired with the user id it belongs
 * to, to the player entity with that PlayerId, choosing the target component by the variable's
 * name. When the player has a PlayerView, the view is updated as well. Every variable entity is
 * flagged isDestroy whether or not it could be applied, so each is consumed once and removed by
 * the destroy pass. The card action buttons are refreshed at most once per batch, after all
 * variables are applied, and only if at least one of them belonged to the local player.
 */
using System;
using System.Collections.Generic;
using Common.Language;
using Entitas;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Rummy
{
    /// <summary>
    /// Applies each server user variable to its player entity and seat; when the local player's
    /// turn state changes, the action buttons are updated.
    /// </summary>
    public class PlayerVariableSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public PlayerVariableSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            // Collected across the whole batch so that UpdateUI runs once at the end, not once per
            // variable.
            bool selfChanged = false;
            entities.ForEach(entity =>
            {
                string userId = entity.playerVariable.userId;
                UserVariable pVariable = entity.playerVariable.value;
                // Flagged before the lookup, so a variable for an unknown player or with a null
                // value is still consumed rather than kept waiting.
                entity.isDestroy = true;

                RummyEntity player = _contexts.rummy.GetEntityWithPlayerId(userId);
                // A null value is logged with the same unknown-player message as a missing player,
                // and nothing is applied.
                if (player == null || pVariable == null)
                {
                    Debug.LogError("Player id " + userId + " does not exists in entitas..");
                    return;
                }

                // The view is tested below through its implicit bool conversion, so every view
                // call is skipped when the player has no PlayerView.
                RummyPlayerView view = player.hasPlayerView ? player.playerView.Value : null;
                // Set for any variable of the local player, including unhandled names, not only
                // for turn changes.
                selfChanged |= player.isPlayerSelf;
                switch (pVariable.Name)
                {
                    case "isActive":
                        player.isPlayerActive = pVariable.GetBoolValue();
                        if (view) view.SetViewActive(player.isPlayerActive);
                        break;
                    case "chips":
                        // Chips, dropAmount and winningAmount read the raw Value through
                        // Convert.ToSingle, so both int and double variables work (an int 500
                        // becomes 500f).
                        player.ReplacePlayerChips(Convert.ToSingle(pVariable.Value));
                        if (view) view.SetPlayerChips(player.playerChips.value);
                        break;
                    case "slot":
                        // For the local player the slot is also copied into the context-wide
                        // MySlot, before the player's own Slot is replaced.
                        if (player.isPlayerSelf)
                        {
                            _contexts.rummy.ReplaceMySlot(pVariable.GetIntValue());
                        }
                        player.ReplaceSlot(pVariable.GetIntValue());
                        break;
                    case "turn":
                        player.isPlayerTurn = pVariable.GetBoolValue();
                        // A true turn starts the view's progress, and any false value stops it.
                        if (view && player.isPlayerTurn) view.StartProgress();
                        else if (view) view.StopProgress();
                        break;
                    case "cards":
                        player.ReplacePlayerCards(pVariable.GetStringValue());
                        break;
                    case "cardRequested":
                        player.isCardRequested = pVariable.GetBoolValue();
                        break;
                    case "turnArrangeCards":
                        player.isTurnArrangeCards = pVariable.GetBoolValue();
                        break;
                    case "declared":
                        player.isDeclared = pVariable.GetBoolValue();
                        break;
                    case "declarer":
                        player.isDeclarer = pVariable.GetBoolValue();
                        break;
                    case "drop":
                        player.isPlayerPack = pVariable.GetBoolValue();
                        break;
                    case "dropAmount":
                        player.ReplaceDropAmount(Convert.ToSingle(pVariable.Value));
                        break;
                    case "points":
                        player.ReplacePlayerPoints(pVariable.GetIntValue());
                        break;
                    case "lastAction":
                        // The last action text is passed through LanguageManager.Convert before it
                        // is stored.
                        player.ReplacePlayerLastAction(LanguageManager.Convert(pVariable.GetStringValue()));
                        break;
                    case "discardHistory":
                        player.ReplaceDiscardHistory(pVariable.GetStringValue());
                        break;
                    case "handHistory":
                        player.ReplaceHandHistory(pVariable.GetStringValue());
                        break;
                    case "winner":
                        player.isWinner = pVariable.GetBoolValue();
                        if (view) view.crownImage.SetActive(player.isWinner);
                        break;
                    case "winningAmount":
                        player.ReplaceWinningAmount(Convert.ToSingle(pVariable.Value));
                        break;
                    case "displayName":
                        player.ReplacePlayerName(pVariable.GetStringValue());
                        if (view) view.SetPlayerName(player.playerName.value);
                        break;
                    case "imageUrl":
                        player.ReplacePlayerProfilePic(pVariable.GetStringValue());
                        break;
                    default:
                        // An unknown name is only logged. Its entity is still destroyed, and it
                        // still counts toward selfChanged.
                        Debug.LogError($"Unhandled Variable [Name:{pVariable.Name}, Value:{pVariable.Value}]");
                        break;
                }
            });

            RummyEntity room = _contexts.rummy.roomEntity;
            // Requires a game state on the room and a live CardActionsManager. Because
            // RoomVariableSystem runs first, a gameState arriving in the same frame already counts
            // here.
            if (selfChanged && room.hasGameState && CardActionsManager.Instance)
            {
                CardActionsManager.Instance.UpdateUI();
            }
        }

        protected override bool Filter(RummyEntity entity)
        {
            // Re-checks at Execute time that the PlayerVariable component is still present on the
            // collected entity.
            return entity.hasPlayerVariable;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            // Collects entities whenever a PlayerVariable component is added or replaced.
            return context.CreateCollector(RummyMatcher.PlayerVariable);
        }
    }
}
