/*
 * Connects the dashboard scene to an existing SmartFox connection. If one is stored in the network
 * context, it registers connection, room-join, user-count, extension and ping listeners,
 * subscribes to three room groups and queues a JoinLobby command. Connection events show or hide
 * the no-internet panel, and the lobby user count goes into the network context's UserCount. Each
 * extension response becomes a short-lived SFSObjectVar entity. The screen-view analytics event is
 * logged whether or not a connection exists.
 */
using Entitas;
using Firebase.Analytics;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitializeDashboardConnectionSystem : IInitializeSystem
{
    private SmartFox _sfs;
    readonly Contexts _contexts;


    public InitializeDashboardConnectionSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Initialize()
    {
        if (_contexts.network.hasConnection && _contexts.network.connection.value != null)
        {
       
            _sfs = _contexts.network.connection.value;
            _sfs.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
            _sfs.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
            _sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            _sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
            _sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
            _sfs.AddEventListener(SFSEvent.USER_COUNT_CHANGE, OnUserCountChange);
            // Called once with null so the lobby count is published at once; the handler never
            // reads evt.
            OnUserCountChange(null);
            _sfs.Send(new SubscribeRoomGroupRequest("TeenPatti"));
            _sfs.Send(new SubscribeRoomGroupRequest("Ludo"));
            _sfs.Send(new SubscribeRoomGroupRequest("default"));
            var networkEntityService = NetworkEntityService.Singleton;
            // JoinLobby is queued with no payload; the service creates an object to carry the auth
            // token.
            networkEntityService.CreateObjectMessageEntity(CommandType.JoinLobby,null,"The Lobby");
            _sfs.AddEventListener(SFSEvent.PING_PONG, OnPingPong);
            _sfs.EnableLagMonitor(true, 5);

            new ReconnectHandler(_sfs);
        }

        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventScreenView,
            new Parameter(FirebaseAnalytics.ParameterScreenName, SceneManager.GetActiveScene().name));
    }

    void OnUserCountChange(BaseEvent evt)
    {
        /// Get the room called "The Lobby"
        Room lobby = _sfs.GetRoomByName("The Lobby");
        // No count is written until the client knows about the lobby room.
        if (lobby != null)
        {
            _contexts.network.ReplaceUserCount(lobby.UserCount);
        }
    }
    
    void OnRoomJoin(BaseEvent evt)
    {
        DashboardUI.Instance.noInternetPanel.SetActive(false);
    }

    private void OnPingPong(BaseEvent evt)
    {
        var lagValue = (int)evt.Params["lagValue"];
        var entity = _contexts.network.CreateEntity();
        entity.AddPingPongCommand(lagValue);
    }
    private void OnConnectionResume(BaseEvent evt)
    {
        Debug.LogError("On ConnectionR Resume");
        DashboardUI.Instance.noInternetPanel.SetActive(false);
    }

    private void OnConnectionRetry(BaseEvent evt)
    {
        Debug.LogError("On Connection Retry");
        DashboardUI.Instance.noInternetPanel.SetActive(true);
    }

    private void OnConnectionLost(BaseEvent evt)
    {
        DashboardUI.Instance.noInternetPanel.SetActive(true);
        trace("Connection failed: " + (string)evt.Params["reason"]);
    }

    private void OnExtensionResponse(BaseEvent evt)
    {
        var @params = (ISFSObject)evt.Params["params"];
        var cmd = (string)evt.Params["cmd"];

        Debug.Log(string.Format("Extension response from command [{0}] is [{1}]", cmd, @params));
        // The entity holds the command name and payload and is marked Destroy in the same step, so
        // DestroySystem removes it on its next run.
        var entity = _contexts.network.CreateEntity();
        entity.AddSFSObjectVar(cmd, @params);
        entity.isDestroy = true;
    }

    private void trace(string v)
    {
        Debug.Log(v);
    }
}
