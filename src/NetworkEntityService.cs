/*
 * Turns outgoing commands into network entities that carry a command type, an SFSObject payload
 * and, when online, an optional room name. Initialize must run first to set the contexts and
 * offline flag, and Singleton is the shared instance. Offline, the entity is created at once
 * without a room name. Online, it appears only after an auth token arrives on the main thread.
 */
using Firebase.Extensions;
using Sfs2X.Entities.Data;
using UnityEngine;

public class NetworkEntityService
{
    Contexts _contexts;
    private bool _offline;

    public void Initialize(Contexts contexts, bool offline = false)
    {
        _contexts = contexts;
        _offline = offline;
    }

    public void CreateObjectMessageEntity(CommandType commandType, SFSObject message=null,string roomName=null)
    {
        if (_offline)
        {
            var entity = _contexts.network.CreateEntity();
            entity.AddCommand(commandType);
            entity.AddObjectMessage(message ?? new SFSObject());
        }
        else
        {
            // When the caller passes an object, the token is written into that same object.
            AuthManager.Instance.TokenAsync().ContinueWithOnMainThread((result) =>
            {
                var sfsObject =message ?? new SFSObject();
                sfsObject.PutUtfString("token", result.Result);
            
                var entity = _contexts.network.CreateEntity();
                entity.AddCommand(commandType);
                entity.AddObjectMessage(sfsObject);
                if (roomName != null)
                    entity.AddRoomName(roomName);
            });
        }
    }

    public static readonly NetworkEntityService Singleton = new NetworkEntityService();
}
