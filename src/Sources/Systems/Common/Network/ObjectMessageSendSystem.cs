/*
 * Sends queued network messages to the game server. A network entity that gains both an
 * ObjectMessage and a Command becomes one SmartFoxServer extension request, named by the command's
 * description and carrying the message. The request goes to the named room if the entity has one,
 * otherwise to the last joined room, and only if that room is joined. Each entity is flagged for
 * destruction afterwards whether or not it was sent, so a message is tried once.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Requests;

namespace Sources.Systems.Common.Network
{
    public class ObjectMessageSendSystem : ReactiveSystem<NetworkEntity>
    {
        private readonly Contexts _contexts;
        
        public ObjectMessageSendSystem(Contexts contexts) : base(contexts.network)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<NetworkEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var sfs = _contexts.network.connection.value;
                
                // Fetch target room . NOTE : All the lobby/game room scenes must be joined.
                var targetRoom = entity.hasRoomName ? 
                                                    sfs.GetRoomByName(entity.roomName.value) : 
                                                    sfs.LastJoinedRoom;
                
                if (targetRoom != null && targetRoom.IsJoined)
                {
                    Debug.Log($"Extension Request: {entity.command.value.GetDescription()} to Room: {targetRoom.Name}");
                    sfs.Send(new ExtensionRequest(entity.command.value.GetDescription(), entity.objectMessage.value, targetRoom));
                }
                else
                {
                    Debug.LogError("Fail to send extension request..");
                }
                
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(NetworkEntity entity)
        {
            // Checked again at execution because the components may have been removed after the
            // trigger fired.
            return entity.hasObjectMessage && entity.hasCommand;
        }

        protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context)
        {
            return context.CreateCollector(NetworkMatcher.AllOf(NetworkMatcher.ObjectMessage, NetworkMatcher.Command).Added());
        }
    }
}
