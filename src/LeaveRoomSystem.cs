/*
 * Handles LeaveRoomCommand entities. It leaves every joined room except the lobby, and leaves the
 * voice channel if a voice manager exists. It then clears the local user's variables and loads the
 * scene named by the network context's sceneToLoad. sceneToLoad must be set before the command is
 * raised, as OnUserExitRoom does.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using Sfs2X;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.SceneManagement;

using Sfs2X.Entities.Variables;
public class LeaveRoomSystem : ReactiveSystem<NetworkEntity>
{
    readonly Contexts _contexts;
    public LeaveRoomSystem(Contexts contexts) : base(contexts.network)
    {
        _contexts = contexts;
    }
    protected override void Execute(List<NetworkEntity> entities)
    {
        entities.ForEach((entity) =>
        {
            var sfs = _contexts.network.connection.value;
            // Sends one leave request per non-lobby room.
            sfs.JoinedRooms.FindAll((x) => x.Name != "The Lobby").ForEach((x) =>
            {
               sfs.Send(new LeaveRoomRequest(x));
            });

            if (VoiceChatManager.instance != null)
            {
                VoiceChatManager.instance.LeaveChannel();
            }

           
            
            // Each variable is reset locally to null under its own name.
            sfs.MySelf.GetVariables().ForEach((x) =>
            {
                sfs.MySelf.SetVariable((new SFSUserVariable(x.Name, null)));
            });
             SceneManager.LoadScene(_contexts.network.sceneToLoad.value);
        });
    }

    protected override bool Filter(NetworkEntity entity)
    {
        return entity.isLeaveRoomCommand;
    }
    
    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context)
    {
        return context.CreateCollector(NetworkMatcher.LeaveRoomCommand);
    }
}
