/*
 * Drives the whole client through Host commands against in-process REST and SmartFox servers,
 * covering tournament joining, the waiting room, Ludo rounds and the history dialog. Every test
 * first calls Host.Start and LoginAsGuest. Lobby bundles those with a successful join and a move
 * into room 300001. Responses are scripted with "rest" and "sfs" commands or Rest.SetResponse, and
 * Rest.Requests records every call so joins can be counted. Host.Show returns state as text:
 * strings quoted, booleans as True/False, game objects as active/inactive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Tournament jobs: the list and joining, the waiting room, a round in the Ludo scene, the history.
public class TournamentTests
{
    /// <summary>
    /// Pushed as sync_profile so the client knows its profile id is p1. Lists whose players include
    /// id p1 then mark the user as already enrolled.
    /// </summary>
    const string Profile = "{\"profileId\":\"p1\",\"numeric_id\":1,\"displayName\":\"Ravi\",\"imageUrl\":\"\",\"mainWallet\":100,"
        + "\"winWallet\":0,\"extraWallet\":0,\"email\":\"\",\"mobile\":\"\",\"otp_verified\":true,\"pan_status\":0,\"bank_status\":0,"
        + "\"email_verified\":true,\"total_match\":0,\"total_win\":0,\"rummy_total_match\":0,\"rummy_total_win\":0,\"notificationCount\":0}";

    static Backend.RestServer Rest => Program.RestBackend;

    /// <summary>
    /// Id of the last user logged into the in-process SmartFox server. The round sync uses it so
    /// the winner flag lands on this client's player entity.
    /// </summary>
    static string Me => SfsServer.Server.Instance.LastLoggedInUser;

    /// <summary>
    /// Reads the name label of seat i on the active TournamentController; an empty seat reads "".
    /// </summary>
    static string Seat(int i) => Object.FindObjectOfType<Tournament.TournamentController>().playerSlots[i].playerNameText.text;

    // What the dialog's button does in the scene: shows its object; then runs until the backend's answer is shown.
    static void Open(string type, System.Func<bool> loaded)
    {
        // FindObjectsOfTypeAll also returns inactive objects, so the hidden dialog is found. First
        // throws unless an object of that type has a game object named after the type.
        var t = typeof(DashboardUI).Assembly.GetType(type);
        Resources.FindObjectsOfTypeAll(t).OfType<Component>().First(x => x.gameObject.name == type).gameObject.SetActive(true);
        Host.WaitFor(loaded);
    }

    // Runs frame by frame while the Ludo scene lasts and tells whether the result panel came up.
    static bool ResultShown(string panel)
    {
        // Capped at 120 frames, so a panel that never appears fails the test instead of hanging
        // it. The loop also stops once the scene leaves Ludo, because the result dialog no longer
        // exists then.
        for (int i = 0; i < 120 && Host.Scene == "Ludo"; i++)
        {
            if (Host.Show("UIResultDialog." + panel + ".activeSelf") == "True") return true;
            Host.Run("frames 1");
        }
        return false;
    }

    // Taps join on the listed tournament and runs until the backend's answer is shown.
    static void Join(System.Func<bool> answered)
    {
        Host.Run("click TournamentItem.onJoinClick");
        Host.WaitFor(answered);
    }

    // Logs in, joins the listed tournament and lets the server put the user into its lobby room.
    static void Lobby()
    {
        Host.Start();
        Host.LoginAsGuest();
        Join(() => Host.Scene == "Tournament");
        // Forces the lobby room join the server would make, then waits for the client to handle
        // the room event.
        Host.Run("sfs join @ Tournament 300001", "wait 0.3");
    }

    [Fact]
    public void JoinFromTheListOpensTheTournamentScene()
    {
        Host.Start();
        Host.LoginAsGuest();
        // Waits until the fake backend's default listing, with no players out of four, is shown
        // before asserting on it.
        Host.WaitFor(() => Host.Show("TournamentItem.textPlayer") == "\"0/4\"");
        Assert.Equal("\"0/4\"", Host.Show("TournamentItem.textPlayer"));
        Join(() => Host.Scene == "Tournament" && Host.Show("TournamentTimeHandler.textStartTime").StartsWith("\"Tournament Start Time"));
        Assert.Equal("Tournament", Host.Scene);
        Assert.Contains(Rest.Requests, r => r.ToString().StartsWith("POST /tournament/join token= code=300001"));
        Assert.StartsWith("\"Tournament Start Time", Host.Show("TournamentTimeHandler.textStartTime"));
    }

    [Fact]
    public void RejectedJoinStaysAndAnEnrolledPlayerGoesStraightIn()
    {
        Host.Start();
        Host.LoginAsGuest();
        // Scripted rejection with status 0: the client must show the message in an alert and stay
        // on the Dashboard.
        Host.Run("rest tournament/join {\"status\":0,\"message\":\"Tournament is full\"}");
        Join(() => Host.Show("AlertDialog.messageText") == "\"Tournament is full\"");
        Assert.Equal("Dashboard", Host.Scene);
        Assert.Equal("\"Tournament is full\"", Host.Show("AlertDialog.messageText"));
        Assert.Equal("False", Host.Show("TournamentItem.isIamInTournament"));

        Host.Run("rest tournament/list {\"status\":1,\"data\":[{\"code\":\"300002\",\"fees\":5,\"total_player\":2,\"win_amount\":8,"
            + "\"start_time\":\"1798761600000\",\"players\":[{\"id\":\"p1\"}]}]}");
        // The profile has to arrive before the list reload, because the enrolled check compares
        // listed player ids with p1.
        Host.Run("sfs push @ sync_profile " + Profile, "wait 0.3");
        // Turning the dialog off and on reruns its enable handling, which fetches the list again.
        Host.Run("set TournamentJoinDialog.enabled false", "set TournamentJoinDialog.enabled true");
        Host.WaitFor(() => Host.Show("TournamentItem.textPlayer") == "\"1/2\"");
        Assert.Equal("\"1/2\"", Host.Show("TournamentItem.textPlayer"));
        // An enrolled player's tap must send no join request, go straight to the Tournament scene
        // and store the listed code.
        Host.Run("click TournamentItem.onJoinClick", "wait 0.5");
        Assert.Equal("Tournament", Host.Scene);
        Assert.Single(Rest.Requests, r => r.Path.EndsWith("tournament/join"));
        Assert.Equal("300002", GameData.tournamentRoomCode);
    }

    [Fact]
    public void OnlyTheTournamentThatListsThePlayerSkipsTheJoin()
    {
        Host.Start();
        Host.LoginAsGuest();
        Host.Run("sfs push @ sync_profile " + Profile, "wait 0.3");
        string open = "{\"code\":\"300003\",\"fees\":5,\"total_player\":2,\"win_amount\":8,\"start_time\":\"1798761600000\",\"players\":[]}";
        Host.Run("rest tournament/list {\"status\":1,\"data\":[{\"code\":\"300002\",\"fees\":5,\"total_player\":2,\"win_amount\":8,"
            + "\"start_time\":\"1798761600000\",\"players\":[{\"id\":\"p1\"}]}," + open + "]}");
        Host.Run("set TournamentJoinDialog.enabled false", "set TournamentJoinDialog.enabled true");
        // Both entries appear in list order, and only the one whose players contain p1 is marked.
        Host.WaitFor(() => Host.Show("TournamentJoinDialog.TournamentElements.textPlayer") == "[\"0/2\", \"1/2\"]");
        Assert.Equal("[False, True]", Host.Show("TournamentJoinDialog.TournamentElements.isIamInTournament"));

        // Once that tournament has left the list, the player is in none.
        Host.Run("rest tournament/list {\"status\":1,\"data\":[" + open + "]}");
        Host.Run("set TournamentJoinDialog.enabled false", "set TournamentJoinDialog.enabled true");
        Host.WaitFor(() => Host.Show("TournamentJoinDialog.TournamentElements.textPlayer") == "[\"0/2\"]");
        // The dialog-level flag must clear once the enrolled tournament is gone, so the next tap
        // sends a real join.
        Assert.Equal("False", Host.Show("TournamentJoinDialog.isIamInTournament"));
        Join(() => Host.Scene == "Tournament");
        Assert.Contains(Rest.Requests, r => r.ToString().StartsWith("POST /tournament/join token= code=300003"));
    }

    [Fact]
    public void FailedJoinIsSentAgainOnTheNextTap()
    {
        Host.Start();
        Host.LoginAsGuest();
        // A 500 answer must not mark the user enrolled, or the retry would skip the request.
        Rest.SetResponse("tournament/join", 500, "{}");
        Join(() => Rest.Requests.Any(r => r.Path.EndsWith("tournament/join")));
        Host.Run("wait 0.3");
        Assert.Equal("False", Host.Show("TournamentItem.isIamInTournament"));
        Rest.ClearResponse("tournament/join");
        Join(() => Host.Scene == "Tournament");
        // One request is the failed attempt and the other is the retry.
        Assert.Equal(2, Rest.Requests.Count(r => r.Path.EndsWith("tournament/join")));
    }

    [Fact]
    public void WaitingRoomSeatsCountdownWinnersAndExit()
    {
        Lobby();
        // Adds a second fake user to the room and gives each user a player_index, which decides
        // their seats.
        Host.Run("sfs fake 300001 Asha", "sfs uservars Asha {\"displayName\":\"Asha\",\"player_index\":1}",
            "sfs uservars @ {\"displayName\":\"Ravi\",\"player_index\":0}", "wait 0.3");
        Assert.Equal("Ravi", Seat(0));
        Assert.Equal("Asha", Seat(1));

        // The escaping is three levels deep because the sync value is JSON carried as a string
        // inside the roomvars JSON.
        string round = "{\\\"roundNumber\\\":2,\\\"isGameFinish\\\":false,\\\"players\\\":[{\\\"id\\\":\\\"Asha\\\",\\\"name\\\":\\\"Asha\\\"},{\\\"id\\\":\\\"ME\\\",\\\"name\\\":\\\"Ravi\\\"}]}";
        Host.Run("sfs roomvars 300001 {\"tournament_code\":\"L7\",\"tournament_players_sync\":\"" + round + "\"}", "wait 0.3");
        // Seats now follow the order of the players array rather than player_index, and the unused
        // third seat is cleared.
        Assert.Equal("Asha", Seat(0));
        Assert.Equal("Ravi", Seat(1));
        Assert.Equal("", Seat(2));
        Assert.Equal("\"Round 2\"", Host.Show("TournamentController.roundText"));
        Assert.Equal("L7", GameData.tournamentLobbyCode);

        Assert.Equal("active", Host.Show("TournamentController.waitingForStartPanel"));
        // A round state with a time shows the countdown and hides the waiting panel.
        Host.Run("sfs roomvars 300001 {\"gameState\":\"Round1\",\"time\":10}", "wait 0.3");
        Assert.Equal("active", Host.Show("CountDownView.Parent"));
        Assert.Equal("\"Game will start in 10 seconds..\"", Host.Show("CountDownView.text"));
        Assert.Equal("inactive", Host.Show("TournamentController.waitingForStartPanel"));
        // A negative time hides the countdown.
        Host.Run("sfs roomvars 300001 {\"time\":-1}", "wait 0.3");
        Assert.Equal("inactive", Host.Show("CountDownView.Parent"));
        // The Finished state keeps it hidden even with a positive time.
        Host.Run("sfs roomvars 300001 {\"gameState\":\"Finished\",\"time\":5}", "wait 0.3");
        Assert.Equal("inactive", Host.Show("CountDownView.Parent"));

        // Rewrites the sync: roundNumber 2 becomes 3, isGameFinish becomes true, and the player id
        // "ME" becomes the logged-in id followed by "winner":true.
        string final = round.Replace("2,", "3,").Replace("false", "true").Replace("ME\\\",", Me + "\\\",\\\"winner\\\":true,");
        Host.Run("sfs roomvars 300001 {\"tournament_players_sync\":\"" + final + "\"}", "wait 0.3");
        var tournament = Contexts.sharedInstance.tournament;
        Assert.True(tournament.GetEntityWithPlayerId(Me).isMainWinner);
        // Room and player variable messages and the game-over flag are destroyed once handled.
        Assert.DoesNotContain(tournament.GetEntities(), e => e.hasRoomVariable || e.hasPlayerVariable || e.isGameOver);

        Host.Run("click TournamentController.OnExitClick", "wait 0.3");
        Assert.Equal("Dashboard", Host.Scene);
        // The operator command lists the user's rooms, and after exit 300001 must be absent.
        Assert.DoesNotContain("300001", SfsServer.OperatorCommands.Execute(SfsServer.Server.Instance, "user @"));
    }

    [Fact]
    public void RoundWinnerGoesBackToTheTournamentLoserToTheDashboard()
    {
        Lobby();
        // Joining a Tournament_Ludo room loads the Ludo scene for that round.
        Host.Run("sfs join @ Tournament_Ludo T300001-R1", "wait 0.5");
        Assert.Equal("Ludo", Host.Scene);
        // The winner user variable is set before the game-over Result notification, so the client
        // picks the panel from it.
        Host.Run("sfs uservars @ {\"winner\":true}", "sfs push @ notification {\"game-state\":\"Result\",\"time\":0,\"game_over\":true}", "frames 1");
        Assert.True(ResultShown("winPanel"));
        // After the result, a winner returns to the Tournament scene and a loser to the Dashboard.
        Host.Run("wait 1");
        Assert.Equal("Tournament", Host.Scene);

        Host.Run("sfs join @ Tournament_Ludo T300001-R2", "wait 0.5");
        Assert.Equal("Ludo", Host.Scene);
        Host.Run("sfs uservars @ {\"winner\":false}", "sfs push @ notification {\"game-state\":\"Result\",\"time\":0,\"game_over\":true}", "frames 1");
        Assert.True(ResultShown("losePanel"));
        Host.Run("wait 1");
        Assert.Equal("Dashboard", Host.Scene);
    }

    [Fact]
    public void HistoryListsPlayedTournaments()
    {
        Host.Start();
        Host.LoginAsGuest();
        Open("GameHistoryDialogofTournament", () => Host.Show("GRecords.txtgamecode") == "\"300001\"");
        Assert.Equal("\"300001\"", Host.Show("GRecords.txtgamecode"));
        // Values of the fake backend's default history record.
        Assert.Equal("\"₹8\"", Host.Show("GRecords.txtwinlossamount"));
        Assert.Equal("\"₹10\"", Host.Show("GRecords.txtmatchamount"));
    }

    [Fact]
    public void HistoryFailureHidesTheOverlayAndDottedAmountsReadInACommaLocale()
    {
        Host.Start();
        Host.LoginAsGuest();
        Rest.SetResponse("tournament/history", 500, "{}");
        // Waits for the toast carrying the status code; the loading overlay must be hidden by
        // then.
        Open("GameHistoryDialogofTournament", () => Host.Show("Toast.messageText").Contains("500"));
        Assert.Equal("inactive", Host.Show("Loading.panel"));
        Assert.Contains("500", Host.Show("Toast.messageText"));

        // Closes the dialog and scripts a success, so reopening it fetches the history again.
        Host.Run("close GameHistoryDialogofTournament",
            "rest tournament/history {\"status\":1,\"message\":\"\",\"data\":[{\"code\":\"T1\",\"fees\":\"10.50\",\"pl\":\"2.5\",\"created_at\":\"0\"}]}");
        // fr-FR uses a comma as its decimal separator. Amounts arriving as "10.50" and "2.5" must
        // still read as 10.5 and 2.5, and are shown with a comma and no trailing zero.
        Host.InCulture("fr-FR", () =>
        {
            Open("GameHistoryDialogofTournament", () => Host.Show("GRecords.txtgamecode") == "\"T1\"");
            Assert.Equal("\"₹10,5\"", Host.Show("GRecords.txtmatchamount"));
            Assert.Equal("\"₹2,5\"", Host.Show("GRecords.txtwinlossamount"));
        });
    }
}
