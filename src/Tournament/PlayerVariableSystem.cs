/*
 * Applies server user-variable changes to player entities. Each PlayerVariable entity carries a
 * user id and one changed UserVariable. The system looks up the player by that id and maps the
 * variable name onto the matching player component. It logs missing players and unknown names. The
 * carrier entity is flagged for destruction afterwards, whether or not a player was found.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Tournament
{
    public class PlayerVariableSystem : ReactiveSystem<TournamentEntity>
    {
        private readonly Contexts _contexts;

        public PlayerVariableSystem(Contexts contexts) : base(contexts.tournament)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<TournamentEntity> entities)
        {
            entities.ForEach(entity =>
            {
                string userId = entity.playerVariable.userId;
                UserVariable changedVar = entity.playerVariable.value;
                // A null result means no player entity has this id; that case is handled below.
                TournamentEntity player = _contexts.tournament.GetEntityWithPlayerId(userId);

                if (player == null)
                {
                    Debug.LogError("Player id " + userId + " does not exists in entitas..");
                }
                else
                {
                    // Names are compared exactly. The "isActive" and "winner" values are read as
                    // bools into flags, "displayName" and "imageUrl" as strings, and
                    // "player_index" as an int stored as the player's place.
                    switch (changedVar.Name)
                    {
                        case "isActive":
                            player.isPlayerActive = changedVar.GetBoolValue();
                            break;
                        case "winner":
                            player.isWinner = changedVar.GetBoolValue();
                            break;
                        case "displayName":
                            player.ReplacePlayerName(changedVar.GetStringValue());
                            break;
                        case "imageUrl":
                            player.ReplacePlayerProfilePic(changedVar.GetStringValue());
                            break;
                        case "player_index":
                            player.ReplacePlayerPlace(changedVar.GetIntValue());
                            break;
                        default:
                            Debug.LogError($"Unhandled Variable [Name:{changedVar.Name}, Value:{changedVar.Value}]");
                            break;
                    }
                }

                // Destroying the carrier stops it from being collected again, including when the
                // lookup failed.
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(TournamentEntity entity) => entity.hasPlayerVariable;

        protected override ICollector<TournamentEntity> GetTrigger(IContext<TournamentEntity> context) =>
            context.CreateCollector(TournamentMatcher.PlayerVariable);
    }
}
