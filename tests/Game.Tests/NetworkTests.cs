/*
 * Drives the game's login, lobby and in-game SmartFox code through Host scripts, then checks both
 * sides: what the server recorded (users, groups, received requests) and what the UI shows. Every
 * test signs out of Firebase before Host.Start, so no earlier user carries over into the login.
 * Most tests then log in as a guest and either inspect Server.ReceivedRequests or push server
 * messages with "sfs" script commands. Host.Show returns text values in quoted form, which is why
 * the expected texts carry escaped quotes.
 */
using System.Linq;
using Firebase.Auth;
using Xunit;

// The game's SmartFox code (LoginConnectionService, InitializeDashboardConnectionSystem, SFSCommonSystem,
// ObjectMessageSendSystem, BaseNetworkSystem) against the stand-in server.
public class NetworkTests
{
    /// <summary>
    /// All tests read this one instance, filtering its requests by command and room name.
    /// </summary>
    static SfsServer.Server Server => SfsServer.Server.Instance;

    [Fact]
    public void LobbySessionSubscribesTheGroupsAndJoinsTheLobbyOnTheServer()
    {
        FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        Host.LoginAsGuest();

        // LastLoggedInUser names the guest that just logged in, and GetUser resolves that name to
        // the server-side user whose group subscriptions are checked.
        var me = Server.GetUser(Server.LastLoggedInUser);
        // Superset lets the user belong to more groups, as long as all three listed groups are
        // among them.
        Assert.Superset(new[] { "TeenPatti", "Ludo", "default" }.ToHashSet(), me.Groups.ToHashSet());
        // Single also proves the lobby was joined exactly once during this login.
        var join = Server.ReceivedRequests.Single(r => r.Command == "control.join_lobby");
        Assert.Equal("The Lobby", join.RoomName);
        // Only the token's presence is checked; its value is not.
        Assert.False(string.IsNullOrEmpty(join.Params.GetUtfString("token")));
        // DashboardUI.OnEnable asks for the profile as the lobby opens, before DashboardController.Start has run.
        Assert.Contains(Server.ReceivedRequests, r => r.Command == "control.sync_profile_reload" && r.RoomName == "The Lobby");
    }

    [Fact]
    public void ServerIsReachedOnlyAtTheConfiguredPort()
    {
        FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        // Raising the port after start points the client away from the server, so the guest login
        // below can't connect.
        Contexts.sharedInstance.network.connectionConfigs.value.port += 1;
        Host.Run("set LoginInputController.guestNameInputField Ravi", "click LoginInputController.OnLoginWithAnonymousClick");
        // WaitFor blocks until the connection error toast appears, since the failure arrives
        // asynchronously.
        Host.WaitFor(() => Host.Show("Toast.messageText") == "\"Error when connecting with server..\"");

        // A failed connect keeps the player on Login and leaves the server with no logged-in user.
        Assert.Equal("Login", Host.Scene);
        Assert.Null(Server.LastLoggedInUser);
        Assert.Equal("\"Error when connecting with server..\"", Host.Show("Toast.messageText"));
    }

    // BaseNetworkSystem in a game scene; also AlertDialog running its confirm callback.
    [Fact]
    public void GameSceneAsksForChipsAndLeavesForLoginOnReconnectErrorOnceConfirmed()
    {
        FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        Host.LoginAsGuest();
        // The online game choice must be set before the Ludo scene loads.
        GameData.PlayOnline(2, 10, "quick");
        Host.Run("scene Ludo");
        // No game room is joined in this test, so the chips request is addressed to The Lobby.
        Host.WaitFor(() => Server.ReceivedRequests.Any(r => r.Command == "control.chips" && r.RoomName == "The Lobby"));
        Assert.Contains(Server.ReceivedRequests, r => r.Command == "control.chips" && r.RoomName == "The Lobby");

        // A pushed reconnect_error does not leave the scene by itself; it first shows its message
        // in the AlertDialog.
        Host.Run("sfs push @ reconnect_error {\"message\":\"Room closed\"}");
        Assert.Equal("active", Host.Show("AlertDialog.panel"));
        Assert.Equal("\"Room closed\"", Host.Show("AlertDialog.messageText"));
        Assert.Equal("Ludo", Host.Scene);
        // Confirming runs the dialog's callback, and the two extra frames let the scene change
        // take effect before the check.
        Host.Run("click AlertDialog.OnOkButtonClick", "frames 2");
        Assert.Equal("Login", Host.Scene);
    }

    [Fact]
    public void RoomJoinErrorShowsItsMessageAndCode22GoesBackToLogin()
    {
        FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        Host.LoginAsGuest();
        GameData.PlayOnline(2, 10, "quick");
        // Join error code 20 only shows a toast prefixed with "Room Join Error:" and keeps the
        // scene.
        Host.Run("scene Ludo", "sfs joinerror @ 20 Room is full");
        Assert.Equal("\"Room Join Error: Room is full\"", Host.Show("Toast.messageText"));
        Assert.Equal("Ludo", Host.Scene);

        // Code 22 instead sends the player back to Login.
        Host.Run("sfs joinerror @ 22 Not enough chips", "frames 2");
        Assert.Equal("Login", Host.Scene);
    }

    // The lag monitor's pings: a lag above 300 ms lights one bar, above 500 ms also warns; a game scene shows its own bars.
    [Fact]
    public void LagPingsLightTheStrengthBars()
    {
        FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        // Lag is set before login so the pings that follow the connection already report 600 ms.
        Host.Run("sfs lag 600");
        Host.LoginAsGuest();
        // At 600 ms bar1 turns red and bar2 stays grey, and because the lag is over 500 ms the
        // warning toast also shows.
        Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Host.Show("Image#bar1.color"));
        Assert.Equal("RGBA(0.500, 0.500, 0.500, 1.000)", Host.Show("Image#bar2.color"));
        Assert.Equal("\"Very poor network!!\"", Host.Show("Toast.messageText"));

        GameData.PlayOnline(2, 10, "quick");
        // With lag back to 0 the game scene's own bars fill up to the green bar4; WaitFor covers
        // the time until the next ping.
        Host.Run("sfs lag 0", "scene Ludo");
        Host.WaitFor(() => Host.Show("Image#bar4.color") == "RGBA(0.000, 1.000, 0.000, 1.000)");
        Assert.Equal("RGBA(0.000, 1.000, 0.000, 1.000)", Host.Show("Image#bar4.color"));
    }
}
