/*
 * Online Ludo tests script both sides of a match through Host.Run: clicks and field sets act as
 * the user, while "sfs" commands join rooms, add players, set user and room variables and push
 * events as the game server would. Login and JoinPublicTable build the common starting point of a
 * seated two-player table. Each test then asserts on widgets through Host.Show, on entity state in
 * Contexts.sharedInstance.ludo, and on the requests the server received, read through LastRequest.
 */
using System.Linq;
using Xunit;

// Online Ludo against the stand-in game server, its operator playing the server's part.
public class LudoOnlineTests
{
    /// <summary>
    /// The sync_profile push puts 500 in the main wallet and zero in every counter and flag, so the
    /// lobby starts from a known balance.
    /// </summary>
    const string Profile = "sfs push @ sync_profile {\"profileId\":\"p1\",\"numeric_id\":7,\"displayName\":\"Ravi\",\"imageUrl\":\"\","
        + "\"mainWallet\":500,\"winWallet\":0,\"extraWallet\":0,\"email\":\"\",\"mobile\":\"\",\"otp_verified\":false,\"pan_status\":0,"
        + "\"bank_status\":0,\"email_verified\":false,\"total_match\":0,\"total_win\":0,\"rummy_total_match\":0,\"rummy_total_win\":0,\"notificationCount\":0}";

    // Four tokens of a player as the server's "tokens" variable; token 0 is described by first.
    static string Tokens(string first)
    {
        // Builds the four-token array: the caller's JSON object for token 0, then ids 1 to 3 at
        // position 0. For example, Tokens("{\"id\":0,\"position\":27,...}") yields token 0 at 27
        // and the other three at 0.
        return "\"tokens\":[" + first + string.Concat(Enumerable.Range(1, 3).Select(i => ",{\"id\":" + i + ",\"position\":0,\"lbwPossibility\":\"\"}")) + "]";
    }

    static string LastRequest(string command)
    {
        // Takes the most recent request with that command; null when none was sent, which is why
        // NotNull checks whether a request happened at all.
        var call = SfsServer.Server.Instance.ReceivedRequests.LastOrDefault(r => r.Command == command);
        return call == null ? null : call.Params.ToJson();
    }

    // Logs in as a guest, enters the lobby and gets a wallet.
    static void Login()
    {
        Host.Start();
        Host.LoginAsGuest();
        Host.Run(Profile);
    }

    // Logs in, picks the variant and opens a public table of that many seats: the server seats the user and a bot (slots 0 and 2).
    static void JoinPublicTable(string variant, int seats = 2)
    {
        Login();
        // The order matters: the wait lets the join request go out before the server puts the user
        // in room Ludo_1, adds Bot in slot 2, seats the user in slot 0 and sets the game running.
        Host.Run("click GameTypeSelectionDialog.SelectGameType " + variant,
            "click GameVariation.showOnlineMode",
            "click UIPlayOnline.OnAmountPlus",
            "click UIPlayOnline.PlayNowClick",
            "wait 1",
            "sfs join @ Ludo Ludo_1 " + seats,
            "sfs fake Ludo_1 Bot",
            "sfs uservars Bot {\"slot\":2,\"characterName\":\"Girl\",\"displayName\":\"Bot\",\"chips\":100,\"isActive\":true}",
            "sfs uservars @ {\"slot\":0,\"displayName\":\"Ravi\",\"chips\":500,\"isActive\":true}",
            "sfs push @ notification {\"game-state\":\"Running\",\"time\":0}",
            "wait 1");
    }

    [Fact]
    public void PlayOnlineRollMoveKillAndLose()
    {
        JoinPublicTable("classic");
        Assert.Equal("Ludo_Classic", Host.Scene);
        // One press of the amount plus button is expected to select a boot amount of 50 for a
        // two-player classic table.
        Assert.Contains("\"boot_amount\":50,\"game_type\":\"s6_classic\",\"max_players\":2", LastRequest("req::join::ludo"));
        Assert.Equal("\"Bot\"", Host.Show("LudoPlayerViewHolder#p2.userName"));

        // Bot's token 0 sits on square 27 and the user has the turn with one timeout already
        // counted.
        Host.Run("sfs uservars Bot {" + Tokens("{\"id\":0,\"position\":27,\"lbwPossibility\":\"\"}") + "}",
            "sfs uservars @ {\"turn\":true,\"enableRoll\":true,\"timeouts\":1," + Tokens("{\"id\":0,\"position\":0,\"lbwPossibility\":\"\"}") + "}",
            "wait 1",
            "click DiceView#d0.RollDice",
            // One hinted token: the game moves it by itself, onto the bot's token (square 1 of the board).
            "sfs uservars @ {\"enableRoll\":false,\"rollDice\":true,\"lastDiceNumber\":6," + Tokens("{\"id\":0,\"position\":0,\"hint\":true,\"lbwPossibility\":\"\","
                + "\"hintData\":{\"position\":1,\"prevPosition\":0,\"killTokenId\":0,\"killPlayerId\":\"Bot\"}}") + "}",
            "wait 2");
        // The roll and the automatic move both reach the server, the move naming token 0.
        Assert.NotNull(LastRequest("control.roll_dice"));
        Assert.Contains("\"token_number\":0", LastRequest("control.move_token"));
        Assert.Equal("image fill 1 sprite 6", Host.Show("DiceView#d0.diceImage"));
        var bot = Contexts.sharedInstance.ludo.GetEntityWithPlayerId("Bot");
        // The kill sends the bot's token back to position 0.
        Assert.Equal(0, bot.tokens.Value.Single(t => t.id == 0).position);

        Host.Run("sfs uservars @ {\"turn\":false}",
            "sfs uservars Bot {\"winner\":true}",
            "sfs push @ notification {\"game-state\":\"Result\",\"time\":0,\"game_over\":true}",
            "wait 2");
        var self = Contexts.sharedInstance.ludo.playerSelfEntity;
        // The user's token ends on square 1, where the hint placed it.
        Assert.Equal(1, self.tokens.Value.Single(t => t.id == 0).position);
        // One missed turn of five lights the first indicator.
        Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Host.Show("CanvasGroup#to0_0.Image.color"));
        // The second missed-turn indicator stays white, since only one timeout was counted.
        Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Host.Show("CanvasGroup#to0_1.Image.color"));
        // With Bot marked winner and game_over true, the result dialog opens on the lose panel
        // under the user's name.
        Assert.Equal("True", Host.Show("UIResultDialog.losePanel.activeSelf"));
        Assert.Equal("False", Host.Show("UIResultDialog.winPanel.activeSelf"));
        Assert.Equal("\"Ravi\"", Host.Show("UIResultDialog.losePlayerNameText"));
    }

    [Fact]
    public void WinnerSeesTheWinDialogWithTheAmount()
    {
        JoinPublicTable("classic");
        Host.Run("sfs roomvars Ludo_1 {\"gameState\":\"CountDown\",\"time\":5}", "wait 1");
        // A CountDown room state with time 5 puts the seconds into the countdown text and shows
        // its parent.
        Assert.Equal("\"Game will start in 5 seconds..\"", Host.Show("LudoController.refs.countDownView.text"));
        Assert.Equal("active", Host.Show("LudoController.refs.countDownView.Parent"));
        Host.Run("sfs uservars @ {\"winner\":true,\"lastWinningAmount\":18.5}",
            "sfs push @ notification {\"game-state\":\"Result\",\"time\":0,\"game_over\":false}",
            "wait 2");
        // A Result push without game_over leaves the win panel closed; only the push with
        // game_over true opens it with lastWinningAmount.
        Assert.Equal("False", Host.Show("UIResultDialog.winPanel.activeSelf"));
        Host.Run("sfs push @ notification {\"game-state\":\"Result\",\"time\":0,\"game_over\":true}", "wait 2");
        Assert.Equal("True", Host.Show("UIResultDialog.winPanel.activeSelf"));
        Assert.Equal("\"18.5\"", Host.Show("UIResultDialog.coinsEarnedText"));
    }

    [Fact]
    public void OpponentLeavesThenKickedOutForTimeouts()
    {
        JoinPublicTable("classic");
        // A user_leaved push marks the seat as left and removes that player's entity.
        Host.Run("sfs push @ user_leaved {\"username\":\"Bot\"}", "wait 1");
        Assert.Equal("active", Host.Show("LudoPlayerViewHolder#p2.playerLeftIndicator"));
        Assert.Null(Contexts.sharedInstance.ludo.GetEntityWithPlayerId("Bot"));
        // A timeout followed by removal from the room raises an alert; confirming it returns the
        // user to the Dashboard.
        Host.Run("sfs uservars @ {\"timeout\":true}", "sfs leave @ Ludo_1", "wait 1", "click AlertDialog.OnOkButtonClick", "wait 1");
        Assert.Equal("Dashboard", Host.Scene);
    }

    [Fact]
    public void PrivateRoomCreateShareJoinAndStart()
    {
        Login();
        Host.Run("click GameTypeSelectionDialog.SelectGameType cricket", "click GameVariation.showPlayWithFriends");
        // Dropdown index 2 is expected to create a table with no_of_players=4.
        Host.Run("set Dropdown#players 2", "click UIPlayWithFriends.OnPlayerSelect Dropdown#players",
            "click UIPlayWithFriends.OnCreatePrivateTableClick");
        Host.WaitFor(() => Host.Show("JoinOwnRoomDialog.txtCode") == "\"100001\"");
        Assert.Contains(Program.RestBackend.Requests, r => r.ToString().Contains("POST /game/create_table") && r.ToString().Contains("no_of_players=4"));
        Assert.Equal("\"100001\"", Host.Show("JoinOwnRoomDialog.txtCode"));
        string shared = null;
        // Listens to the Unity log for the NativeShare line and removes the handler right after
        // the click, so later logs cannot overwrite the captured text.
        UnityEngine.Application.LogCallback seen = (text, trace, type) => shared = text.StartsWith("NativeShare") ? text : shared;
        UnityEngine.Application.logMessageReceived += seen;
        Host.Run("click JoinOwnRoomDialog.CreatedRoomShare");
        UnityEngine.Application.logMessageReceived -= seen;
        // The entry part is either a rupee amount or Free.
        Assert.Matches("Let's play together at 4 Players Private Table, entry (₹[0-9]+|Free), in 🇮🇳Ludo. Room code 100001. Android", shared);
        Host.Run("click JoinOwnRoomDialog.JoinRoom", "wait 1");
        Assert.Equal("Ludo", Host.Scene);
        // Joining sends the room code from the dialog as private_code.
        Assert.Contains("\"private_code\":\"100001\"", LastRequest("req::join::private"));

        Host.Run("sfs join @ Ludo Private_1 2",
            "sfs fake Private_1 Asha",
            "sfs uservars Asha {\"displayName\":\"Asha\",\"imageUrl\":\"\"}",
            "sfs uservars @ {\"displayName\":\"Ravi\",\"imageUrl\":\"\"}",
            "click UIWaitPrivateRoom.OnStartGameClick",
            "wait 1");
        // The waiting room lists the user in the first slot and the other player in the second
        // before the start request goes out.
        Assert.Equal("\"Ravi\"", Host.Show("UIWaitPrivateRoomPlayer#w0.playerNameText"));
        Assert.Equal("\"Asha\"", Host.Show("UIWaitPrivateRoomPlayer#w1.playerNameText"));
        Assert.NotNull(LastRequest("control.start_private_game"));
    }

    [Fact]
    public void PrivateTableThatCannotBeCreatedShowsTheError()
    {
        Login();
        // The create_table answer is set to text that is not JSON, so parsing fails and the error
        // reaches a toast.
        Host.Run("rest game/create_table not-json",
            "click GameTypeSelectionDialog.SelectGameType cricket", "click GameVariation.showPlayWithFriends",
            "click UIPlayWithFriends.OnCreatePrivateTableClick");
        // Waits until the toast holds any text, since the full parse message is matched only in
        // part.
        Host.WaitFor(() => Host.Show("Toast.messageText") != "\"\"");
        Assert.Contains("JSON parse error", Host.Show("Toast.messageText"));
        Assert.Equal("inactive", Host.Show("Loading.panel"));
    }

    [Fact]
    public void CricketScoreboardEmojiChatAndChangeTable()
    {
        JoinPublicTable("cricket");
        Assert.Equal("Ludo", Host.Scene);
        // super_over true with one over left is expected to turn the remaining-over title into
        // "Final Over".
        Host.Run("sfs roomvars Ludo_1 {\"over\":\"2.3\",\"remain_over\":\"1\",\"super_over\":true}",
            "set EmojiManager.inputMessage Well played",
            "click EmojiManager.SendMessage",
            "sfs push @ send_emoji {\"username\":\"Bot\",\"data\":{\"isTextEmoji\":true,\"text\":\"Thanks\"}}",
            "wait 1");
        Assert.Equal("\"2.3\"", Host.Show("GameOverAndBallTextBinder.gameOverBallText"));
        Assert.Equal("\"Final Over\"", Host.Show("GameRemainOverTextBinder#remainTitle.gameOverBallText"));
        Assert.Contains("\"text\":\"Well played\"", LastRequest("control.send_emoji"));
        // Bot, in slot 2, has its text shown in the second message field of the draw panel.
        Assert.Equal("active", Host.Show("DrawMessagePanel.Parent"));
        Assert.Equal("\"Thanks\"", Host.Show("Text#msgText2"));
        Host.Run("tap EmojiManager.emojiContent.Laugh",
            "sfs push @ send_emoji {\"username\":\"Bot\",\"data\":{\"isTextEmoji\":false,\"emojiId\":\"ThumbsUp\"}}", "wait 0.3");
        Assert.Contains("\"emojiId\":\"Laugh\"", LastRequest("control.send_emoji"));
        Assert.Equal("active", Host.Show("EmojiManager.emojiSpawnPosition.ThumbsUp(Clone)"));

        Host.Run("click Ludo.InputManager.OnChangeTable", "wait 1");
        Assert.Equal("Ludo", Host.Scene);
        // Changing table sends a second join::ludo request and stays in the Ludo scene.
        Assert.Equal(2, SfsServer.Server.Instance.ReceivedRequests.Count(r => r.Command == "req::join::ludo"));
    }

    [Fact]
    public void EachSendersMessageHidesAfterItsFourSeconds()
    {
        JoinPublicTable("cricket", 4);
        // A second player takes slot 1, so two senders have popups open at the same time.
        Host.Run("sfs fake Ludo_1 Asha", "sfs uservars Asha {\"slot\":1,\"characterName\":\"Boy\",\"displayName\":\"Asha\",\"chips\":100,\"isActive\":true}");
        // Two players write within four seconds of each other; each popup hides four seconds after its own message.
        Host.Run("sfs push @ send_emoji {\"username\":\"Bot\",\"data\":{\"isTextEmoji\":true,\"text\":\"Thanks\"}}", "wait 1",
            "sfs push @ send_emoji {\"username\":\"Asha\",\"data\":{\"isTextEmoji\":true,\"text\":\"Hi\"}}", "wait 1");
        Assert.Equal("active", Host.Show("RawImage#msg2.gameObject"));
        Assert.Equal("active", Host.Show("RawImage#msg3.gameObject"));
        Host.Run("wait 3");
        // Bot's popup went up at 0 s and this check runs at 5 s, past its four seconds; the other
        // popup went up at 1 s, so its four seconds end exactly at this check and it is not
        // tested.
        Assert.Equal("inactive", Host.Show("RawImage#msg2.gameObject"));
    }
}
