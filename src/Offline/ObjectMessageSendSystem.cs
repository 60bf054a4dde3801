/*
 * Turns queued commands into local moves. Each entity that gains both an ObjectMessage and a
 * Command is sent to OfflineService as a dice roll or a token move for the players that currently
 * hold the turn. The entity is then flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;

namespace Offline
{
    public class ObjectMessageSendSystem : ReactiveSystem<NetworkEntity>
    {
        public ObjectMessageSendSystem(Contexts contexts) : base(contexts.network)
        {
            _contexts = contexts;
        }

        readonly Contexts _contexts;

        protected override void Execute(List<NetworkEntity> entities)
        {
            entities.ForEach(entity =>
            {
                if (entity.command.value == CommandType.RollDice)
                {
                    // Acts on every player with PlayerTurn; if no player has it, the command does
                    // nothing.
                    var players = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.PlayerTurn));
                    foreach (var player in players)
                    {
                        OfflineService.Singleton.RollDice(player);
                    }
                }
                if (entity.command.value == CommandType.MoveToken)
                {
                    // The token to move comes from the message's "token_number" entry.
                    int tokenNumber = entity.objectMessage.value.GetInt("token_number");
                    var players = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.PlayerTurn));
                    foreach (var player in players)
                    {
                        OfflineService.Singleton.MoveToken(player, tokenNumber);
                    }
                }

                // Set for every handled entity, including commands of any other type, which are
                // dropped without effect.
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(NetworkEntity entity) => entity.hasObjectMessage && entity.hasCommand;

        protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context)
        {
            return context.CreateCollector(NetworkMatcher.AllOf(NetworkMatcher.ObjectMessage, NetworkMatcher.Command).Added());
        }
    }
}
