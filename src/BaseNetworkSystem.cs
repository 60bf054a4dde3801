/*
 * Connects a shared SmartFox connection, taken from the network context, to game-specific entity
 * handling. Initialize registers listeners for connection, room, user-variable, extension and ping
 * events. Subclasses fill the abstract hooks that build or remove entities and show or hide the
 * reconnect UI. Joining any room other than the lobby runs RoomJoining, which copies the room's
 * variables and the players' variables into entities, and later variable updates use the same
 * hooks. The connection must already be stored in the network context before Initialize runs.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Firebase.Analytics;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class BaseNetworkSystem : IInitializeSystem
{
    /// <summary>
    /// Set in Initialize from the network context's connection; every handler below reads it.
    /// </summary>
    protected SmartFox _sfs;
    protected readonly Contexts _contexts;
    /// <summary>
    /// When false, only the local user's data is copied and other users are skipped; when true, a
    /// player entity is created for any user seen without one. Subclasses set it; this class never
    /// assigns it.
    /// </summary>
    protected bool IsCreatePlayer;

    protected BaseNetworkSystem(Contexts contexts)
    {
        _contexts = contexts;
    }


    public virtual void Initialize()
    {
        _sfs = _contexts.network.connection.value;
        
        _sfs.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
        _sfs.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
        _sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);

        _sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
        _sfs.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoomJoinError);

        _sfs.AddEventListener(SFSEvent.ROOM_VARIABLES_UPDATE, OnRoomVariablesUpdate);

        _sfs.AddEventListener(SFSEvent.USER_VARIABLES_UPDATE, OnUserVariablesUpdate);
        _sfs.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
        _sfs.AddEventListener(SFSEvent.USER_ENTER_ROOM, OnUserEnterRoom);

        _sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        
        _sfs.AddEventListener(SFSEvent.PING_PONG, OnPingPong);
        // Lag monitoring runs every 5 seconds, and each PING_PONG result becomes a PingPongCommand
        // entity in OnPingPong.
        _sfs.EnableLagMonitor(true, 5);
        
       
        
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventScreenView,
            new Parameter(FirebaseAnalytics.ParameterScreenName, SceneManager.GetActiveScene().name));

        // Queues a Chips command with an empty payload for the lobby; the entity appears only
        // after the service adds an auth token.
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.Chips,new SFSObject(),"The Lobby");
        new ReconnectHandler(_sfs);
        
        // If a game room is already joined when the system starts, that ROOM_JOIN event has
        // already passed, so the join handling runs directly here.
        if (_sfs.JoinedRooms.Any(room => room.Name != "The Lobby"))
        {
            RoomJoining();
        }
    }

    private void OnConnectionResume(BaseEvent evt)
    {
        Debug.Log("On ConnectionR Resume");
        HideReconnectUi();
    }

    private void OnConnectionRetry(BaseEvent evt)
    {
        Debug.Log("On Connection Retry");
        ShowReconnectUi();
    }

    private void OnConnectionLost(BaseEvent evt)
    {
        Debug.Log("Connection failed: " + (string)evt.Params["reason"]);
        ShowReconnectUi();
    }

    private void OnRoomJoin(BaseEvent evt)
    {
        Debug.Log("Room Join Successfully ");
        // Lobby joins stop here; only game rooms fill entities.
        if (_sfs.LastJoinedRoom.Name == "The Lobby")
        {
            Debug.Log(("The Lobby"));
            return;
        }

        RoomJoining();
        
    }

    /// <summary>
    /// RoomJoined runs before any variable entities are created, so subclass setup comes before the
    /// first variable hook call.
    /// </summary>
    private void RoomJoining()
    {
        var groupID = _sfs.LastJoinedRoom.GroupId;
        Debug.Log("RoomJoining " + _sfs.LastJoinedRoom.GroupId);
        HideReconnectUi();
        RoomJoined();
        
        _sfs.LastJoinedRoom.GetVariables().ForEach(CreateRoomVariableEntity);

        // With IsCreatePlayer false only the local user passes; with it true, each user gets a
        // player entity once per name, and then each of its variables becomes an entity.
        _sfs.LastJoinedRoom.PlayerList.ForEach((user) =>
        {
            Debug.Log("RoomJoining : 1 : " +IsCreatePlayer);
            if (!IsCreatePlayer && !user.IsItMe)
                return;
            
            if (IsCreatePlayer && !IsPlayerEntityExist(user.Name))
            {
              
                CreatePlayerEntity(user);
            }

            user.GetVariables().ForEach((var) =>
            {
                CreateUserVariableEntity(user, var);
            });
            
            Debug.Log("RoomJoining : 2 : " +user.IsItMe  +" :: " +groupID +" :: "+SceneManager.GetActiveScene().name );
            // When the local user is in a room whose group id contains Tournament_Ludo and a
            // Tournament scene is active, isTournament is set and the Ludo scene is loaded.
            if (user.IsItMe && groupID.Contains("Tournament_Ludo"))
            {
                if (SceneManager.GetActiveScene().name.Contains("Tournament"))
                {
                    var tournamentRoomCode = GameData.tournamentRoomCode;
                    var tournamentWinAmount =GameData.tournamentWinAmount;
                    Debug.LogError("LoginConnectionService ::: " + tournamentRoomCode+ " :: " + tournamentWinAmount);
                    GameData.tournamentRoomCode = tournamentRoomCode;
                    GameData.isTournament = true;
                    GameData.tournamentWinAmount = tournamentWinAmount;
                    SceneManager.LoadScene("Ludo");
                }
            }
            
           
        });
        
       
    }

    private void OnRoomJoinError(BaseEvent evt)
    {
        var message = "Room Join Error: " + evt.Params["errorMessage"];
        
        
        // int.Parse throws if the error code is not numeric, and the loading indicator would then
        // stay visible.
        int errorCode = int.Parse(evt.Params["errorCode"].ToString());
        Debug.Log(message);
        if (errorCode == 22) //Small Left Chip
        {
            SceneManager.LoadScene("Login");
        }
        else
        {
            Toast.Instance.ShowError(message);
        }


        // Runs after both branches, so any join error hides the loading indicator.
        Loading.Instance.Hide();
    }

    private void OnRoomVariablesUpdate(BaseEvent evt)
    {
        // changedVars holds only names; each is looked up on the last joined room and passed to
        // the same hook that RoomJoining uses.
        var changedVars = (List<string>)evt.Params["changedVars"];

        changedVars.ForEach((x) =>
        {
            var rVar = _sfs.LastJoinedRoom.GetVariable(x);
            CreateRoomVariableEntity(rVar);
        });
    }


    private void OnUserVariablesUpdate(BaseEvent evt)
    {
        var user = (User)evt.Params["user"];
      
        var changedVars = (List<string>)evt.Params["changedVars"];
        // Same filter as RoomJoining: without IsCreatePlayer, other users' updates are dropped;
        // with it, the first update from an unknown user creates its player entity.
        if (!IsCreatePlayer && !user.IsItMe)
            return;
        
        if (IsCreatePlayer && !IsPlayerEntityExist(user.Name))
            CreatePlayerEntity(user);
      

        changedVars.ForEach((x) =>
        {
            var userVar = user.GetVariable(x);
            CreateUserVariableEntity(user, userVar);
        });
    }


    private void OnUserExitRoom(BaseEvent evt)
    {
        var user = (User)evt.Params["user"];
        Debug.Log("User exit from room " + user);

       
       
        
        // Without IsCreatePlayer, the local user leaving any room goes straight to Dashboard.
        if (!IsCreatePlayer && user.IsItMe)
        {
            Debug.LogError("BaseNetworkSystem : onUserExitRoom :: "+GameData.isTournament);
            SceneManager.LoadScene("Dashboard");
            return;
        }


        // If the local user's timeout variable is true, an alert is shown. Closing it sets
        // Dashboard as sceneToLoad and raises a LeaveRoomCommand for LeaveRoomSystem.
        if (user.IsItMe)
        {
            if (user.ContainsVariable("timeout") && user.GetVariable("timeout").GetBoolValue())
            {
                AlertDialog.Instance.Show("Alert", "You have been kicked out of the game for missing 5 turns.", () =>
                {
                    _contexts.network.ReplaceSceneToLoad("Dashboard");
                    _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                });
            }
        }
        else
        {
            return;
        }
         

        // Resets each of the user's variables locally to null under the same name, then removes
        // the user from the last joined room.
        user.GetVariables().ForEach((x) => { user.SetVariable((new SFSUserVariable(x.Name, null))); });
        _sfs?.LastJoinedRoom?.RemoveUser(user);
    }


    private void OnUserEnterRoom(BaseEvent evt)
    {
        var room = (Room)evt.Params["room"];
        Debug.Log("User Enter in room " + room.Name);
    }

    private void OnPingPong(BaseEvent evt)
    {
        // Each lag reading from the monitor creates a new PingPongCommand entity.
        var lagValue = (int)evt.Params["lagValue"];
        var entity = _contexts.network.CreateEntity();
        entity.AddPingPongCommand(lagValue);
    }

    protected abstract void ShowReconnectUi();
    protected abstract void HideReconnectUi();

    protected abstract void CreateUserVariableEntity(User user, UserVariable var);
    protected abstract void CreateRoomVariableEntity(RoomVariable var);
    protected abstract void CreatePlayerEntity(User user);

    protected abstract bool IsPlayerEntityExist(string userId);

    protected abstract bool IsPlayerEntitySelf(string userId);

    protected abstract void RemovePlayer(string userId);

    protected abstract void RoomJoined();

    /// <summary>
    /// A subclass override loses the reconnect_error and user_left handling unless it calls base.
    /// </summary>
    protected virtual void OnExtensionResponse(BaseEvent evt)
    {
        var @params = (ISFSObject)evt.Params["params"];
        var cmd = (string)evt.Params["cmd"];
        switch (cmd)
        {
            case "reconnect_error":
            {
                var message = @params.GetUtfString("message");
                Debug.LogError("Reconnect Error: " + message);
                // The server message is used as a localization key, and closing the alert loads
                // Login.
                AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Alert")
                    , LocalizeFontManager.Instance.GetStringFor(message), AlertAction);
                break;
            }
            case "user_left":
            {
                var user = @params.GetUtfString("username");
                // The player is removed only if an entity exists for that username, so unknown or
                // repeated names are ignored.
                if (IsPlayerEntityExist(user))
                    RemovePlayer(user);
                break;
            }
        }
    }

    private void AlertAction()
    {
        SceneManager.LoadScene("Login");
    }
}
