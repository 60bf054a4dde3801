/*
 * Runs a token-based login against a SmartFox server and then routes the player to a scene. Login
 * stores the token, Init builds a fresh client with its event handlers, and Connect starts the
 * connection from the network config. A successful connection sends a login request carrying the
 * token. A successful login tags Firebase Analytics with the user name. A "room_joined" extension
 * response then chooses the tournament, Ludo, classic Ludo or dashboard scene.
 */
using System;
using System.Collections.Generic;
using Firebase.Analytics;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;

public class LoginConnectionService
{
    private Contexts _contexts;
    private SmartFox sfs;
    private string token;


    public void Initialize(Contexts contexts)
    {
        _contexts = contexts;
    }

    /// <summary>
    /// Listeners are removed from any previous client before it is dropped, so its late events no
    /// longer reach this service's handlers; Connect needs this to have run first, since it uses
    /// sfs.
    /// </summary>
    public void Init()
    {
        // Remove SFS2X listeners
        sfs?.RemoveAllEventListeners();
        sfs = null;

        // Set connection parameters
        sfs = new SmartFox();
        // In thread-safe mode the SmartFox API queues events until ProcessEvents is called, so the
        // handlers below run on the thread that calls it.
        sfs.ThreadSafeMode = true;
        sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
        sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }


    public void Connect()
    {
        // _contexts comes from Initialize; if Initialize was never called this dereference throws.
        var connectionConfig = _contexts.network.connectionConfigs.value;
        var cfg = new ConfigData
        {
            Host = connectionConfig.host,
            Zone = connectionConfig.zone,
            Port = connectionConfig.port,
            Debug = true
        };
        sfs.Connect(cfg);

        // The client is stored in the shared network context right after Connect starts, before
        // the connection result is known.
        Contexts.sharedInstance.network.ReplaceConnection(sfs);
        
    }

    #region Static_Methods

    /// <summary>
    /// Created eagerly when the class is first used.
    /// </summary>
    public static LoginConnectionService singleton = new LoginConnectionService();

    #endregion

    #region Login_Connect

    /// <summary>
    /// Each call stores the token first so OnConnection can send it, then discards and rebuilds the
    /// client. Any exception is written to the console and rethrown.
    /// </summary>
    public void Login(string _token)
    {
        try
        {
            Loading.Instance.Show("Connecting with server..");
            token = _token;

            Init();
            Connect();
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }
    }
    
    private void OnConnection(BaseEvent evt)
    {
        // Hidden on both outcomes; on success a second loading message replaces it while the token
        // is verified.
        Loading.Instance.Hide();
        if ((bool) evt.Params["success"])
        {
            trace("Connection established successfully");
            trace("SFS2X API version: " + sfs.Version);
            trace("Connection mode is: " + sfs.ConnectionMode);
            if (token == null)
            {
                Toast.Instance.ShowError("Some thing went wrong..");
                return;
            }
            Loading.Instance.Show("Verifying user with server..");

            
            SFSObject ObjLogin = new SFSObject();
            ObjLogin.PutUtfString("token", token);
            // User name and password are empty, so login rests on the token sent in the parameters
            // object.
            sfs.Send(new LoginRequest("", "", sfs.Config.Zone, ObjLogin));
        }
        else
        {
            Toast.Instance.ShowError("Error when connecting with server..");
            trace("Connection failed; is the server running at all?");
        }
    }

    private void OnConnectionLost(BaseEvent evt)
    {
        // Only logged; the user gets no toast for a lost connection.
        trace("Connection failed: " + (string) evt.Params["reason"]);
    }

    private void OnLoginError(BaseEvent evt)
    {
        string error = (string) evt.Params["errorMessage"];
        trace("Login failed: " + error);

        Loading.Instance.Hide();
        // The server's error message is shown to the user unchanged.
        Toast.Instance.ShowError(error);
    }

    private void OnLogin(BaseEvent evt)
    {
        User user = (User) evt.Params["user"];
            
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("deviceName", SystemInfo.deviceName);
        parameters.Add("deviceModel", SystemInfo.deviceModel);
        parameters.Add("os", SystemInfo.operatingSystem);
        parameters.Add("processorType", SystemInfo.processorType);
        parameters.Add("systemMemorySize", SystemInfo.systemMemorySize.ToString());
        parameters.Add("app_version", GameDefaults.VERSION.ToString());
        parameters.Add("userName", user.Name);
        trace("Login successful");
        trace("Username is: " + user.Name);
        // The SmartFox user name doubles as the analytics user id.
        FirebaseAnalytics.SetUserId(user.Name);
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);

    }
    private void OnRoomJoin(BaseEvent evt)
    {
        
    }

    private void OnExtensionResponse(BaseEvent evt)
    {
        ISFSObject params_in = (ISFSObject) evt.Params["params"];
        string cmd = (string) evt.Params["cmd"];
        // Example: rejoined true with a TournamentLobby key loads Tournament; rejoined true with
        // game_variation "classic" loads Ludo_Classic; any other variation loads Ludo; rejoined
        // false loads Dashboard. Other commands are ignored.
        if (cmd == "room_joined")
        {
            bool rejoined = params_in.GetBool("rejoined");
            bool isPrivateRoom = false;
            string gameVariation = "";
            if(rejoined)
            {
                // game_variation is read only on a rejoin and stays empty otherwise.
                gameVariation = params_in.GetUtfString("game_variation");
            }

            if (params_in.ContainsKey("isPrivate"))
            {
                // Defaults to false when the key is absent.
                isPrivateRoom = params_in.GetBool("isPrivate");
            }

            if(rejoined && params_in.ContainsKey("TournamentLobby"))
            {
                // Code and win amount are saved before ReconnectGame and written back after it, so
                // they keep their prior values whatever that call does; this path always passes
                // false for the private flag.
                var tournamentRoomCode = GameData.tournamentRoomCode;
                var tournamentWinAmount = GameData.tournamentWinAmount;
                Debug.LogError("LoginConnectionService ::: "+ tournamentRoomCode +" :: "+tournamentWinAmount);
                GameData.ReconnectGame(false, gameVariation);
                GameData.tournamentRoomCode = tournamentRoomCode;
                GameData.isTournament = true;
                GameData.tournamentWinAmount = tournamentWinAmount;
                SceneManager.LoadScene("Tournament");
                return;
            }
            
            if (rejoined)
            {
                GameData.ReconnectGame(isPrivateRoom, gameVariation);
                if (gameVariation == "classic")
                {
                    SceneManager.LoadScene("Ludo_Classic");
                    return;
                }
                SceneManager.LoadScene("Ludo");
                
            }
            else
            {
                SceneManager.LoadScene("Dashboard");
            }
        }
    }

    #endregion

    #region Debug

    private void trace(string v)
    {
        // Logs as errors so the messages stand out in the Unity console.
        Debug.LogError(v);
    }

    #endregion
}
