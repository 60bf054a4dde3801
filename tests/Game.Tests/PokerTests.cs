/*
 * Plays poker against the scripted server: a test logs in, pushes a profile with a chosen wallet,
 * opens the stake list and enters the Poker scene. It then feeds room variables, user variables
 * and push messages, and reads back both the UI and the requests the client sent. The helpers
 * chain in the order Stakes, then Play, then Seated. Requests prints recent requests from the
 * operator console, and Player finds a player's entity in the poker context by id. Request checks
 * match the start of the JSON the client sends, so extra trailing fields don't break them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Poker: public and private tables, betting, sit out and top-up, dealer image, leaving, tips.
public class PokerTests
{
    /// <summary>
    /// WALLET is replaced by the amount each caller wants in the main wallet; every other balance
    /// and count is zero.
    /// </summary>
    const string Profile = "{\"profileId\":\"p1\",\"numeric_id\":7,\"displayName\":\"Ravi\",\"imageUrl\":\"\",\"mainWallet\":WALLET,"
        + "\"winWallet\":0,\"extraWallet\":0,\"email\":\"\",\"mobile\":\"\",\"otp_verified\":false,\"pan_status\":0,\"bank_status\":0,"
        + "\"email_verified\":false,\"total_match\":0,\"total_win\":0,\"rummy_total_match\":0,\"rummy_total_win\":0,\"notificationCount\":0}";

    // Logs in with the wallet and opens the stake picker of a public table.
    static void Stakes(int wallet = 100)
    {
        Host.Start();
        Host.LoginAsGuest();
        // The profile push sets the wallet first; onShow true then opens the public stake list.
        Host.Run("sfs push @ sync_profile " + Profile.Replace("WALLET", wallet.ToString()), "wait 0.3",
            "click PokerPlayOnline.onShow true");
        // Waits until the stake list has arrived from the backend.
        Host.WaitFor(() => Object.FindObjectOfType<PokerPlayOnline>().lstOfCreateRoomDetail.Count > 0);
    }

    static void Play(string click, string scene = "Poker")
    {
        Host.Run(click);
        // Waits for both the scene name and a live PokerController, then lets two frames pass so
        // the controller has started.
        Host.WaitFor(() => Host.Scene == scene && Object.FindObjectOfType<Poker.PokerController>() != null);
        Host.Run("frames 2");
    }

    // Plays at 5/10; the server puts the player into the room at slot 2 with 100 chips.
    static void Seated(string vars = "{\"slot\":2,\"chips\":100,\"isActive\":true}")
    {
        Stakes();
        Play("click PokerPlayOnline.PlayNowClick");
        // Joins Poker_5_10, sets its blinds to 5/10 with empty pots, and then applies the user
        // variables, by default slot 2 with 100 chips.
        Host.Run("sfs join @ poker Poker_5_10",
            "sfs roomvars Poker_5_10 {\"small_blind\":5,\"big_blind\":10,\"handId\":\"H1\",\"currentBet\":0,\"mainPot\":0,\"sidePot\":0}",
            "sfs uservars @ " + vars, "wait 0.3");
    }

    /// <summary>
    /// Returns the operator console's dump of the last 40 requests, one per line.
    /// </summary>
    static string Requests => SfsServer.OperatorCommands.Execute(SfsServer.Server.Instance, "requests 40");

    /// <summary>
    /// Looks up the poker entity whose player id is the given user name.
    /// </summary>
    static PokerEntity Player(string name) => Contexts.sharedInstance.poker.GetEntityWithPlayerId(name);

    [Fact]
    public void PublicTableFollowsTheServerAndSendsBets()
    {
        Stakes();
        // One step up shows 10/20; the step back down means the join below asks for 5/10.
        Host.Run("click PokerPlayOnline.OnAmountPlus");
        Assert.Equal("\"10 / 20\"", Host.Show("PokerPlayOnline.winAmountTxt"));
        Host.Run("click PokerPlayOnline.OnAmountMinus");
        Play("click PokerPlayOnline.PlayNowClick");
        Assert.Equal("Poker", Host.Scene);
        // The blinds are sent as floats, hence 5.0 and 10.0.
        Assert.Contains("req::join::poker - {\"small_blind\":5.0,\"big_blind\":10.0}", Requests);

        // Own cards arrive in the user variables and community cards in the room variables, while
        // a fake second user takes slot 4.
        Host.Run("sfs join @ poker Poker_5_10",
            "sfs uservars @ {\"slot\":2,\"chips\":100,\"isActive\":true,\"cards\":\"HEARTS ACE,SPADES KING\"}",
            "sfs roomvars Poker_5_10 {\"small_blind\":5,\"big_blind\":10,\"handId\":\"H1\",\"currentBet\":10,\"mainPot\":15,\"sidePot\":0}",
            "sfs fake Poker_5_10 Asha", "sfs uservars Asha {\"slot\":4,\"chips\":200,\"isActive\":true}",
            "sfs roomvars Poker_5_10 {\"communityCards\":\"CLUBS CARD_2,DIAMONDS CARD_10,HEARTS QUEEN\"}",
            "sfs uservars @ {\"turn\":true}", "wait 0.5");
        Assert.Equal("\"Blinds: 5/10\"", Host.Show("BlindsTextBinder._txtBlinds"));
        Assert.Equal("[image fill 1 sprite HEARTS ACE, image fill 1 sprite SPADES KING]", Host.Show("PlayerViewHolder.cards"));
        // Only the first three community images carry cards; the rest stay blank, so the check
        // stops after the first blank image.
        Assert.StartsWith("[image fill 1 sprite CLUBS CARD_2, image fill 1 sprite DIAMONDS CARD_10, image fill 1 sprite HEARTS QUEEN, image fill 1,",
            Host.Show("PokerController.refs.communityCardImages"));
        // The pot text shows the main pot of 15 after its sprite, with the side pot of 0 on the
        // next line.
        Assert.Equal("\"<sprite=0> 15\n0\"", Host.Show("PokerController.refs.textPotAmount"));
        // A player's view is parented under the seat named after its slot.
        Assert.Equal("seat4", Player("Asha").playerView.Value.transform.parent.name);
        // The local player's seat is turned to position 0, the others move round with it.
        Assert.Equal(new[] { 0, 2 }, new[] { 2, 4 }.Select(slot => Poker.SlotsManager.Instance.GetSlot(slot).number));

        // The clicks are call, raise at slider step 2, all-in and fold; with currentBet 10 and 100
        // chips they send C 0, R 40, R 100 (the whole stack) and F 0.
        Host.Run("click Poker.InputManager.OnCallClick", "set RaiseHandler.sliderBet 2", "click RaiseHandler.OnConfirmClick",
            "click Poker.InputManager.OnAllInClick", "click Poker.InputManager.OnFoldClick", "wait 0.3");
        var requests = Requests;
        foreach (var action in new[] { "C 0", "R 40", "R 100", "F 0" })
        {
            Assert.Contains("control.place_bet Poker_5_10 {\"action\":\"" + action + "\"", requests);
        }

        // winningAmounts is a list of index and amount pairs; for example, "0 150, 1 40.5" gives
        // 150 and 40.5.
        Host.Run("sfs uservars Asha {\"winner\":true,\"mainWinner\":true,\"winningAmounts\":\"0 150, 1 40.5\"}",
            "sfs pushroom Poker_5_10 notification {\"game-state\":\"Result\",\"game_over\":false}", "wait 0.3");
        Assert.True(Player("Asha").playerView.Value.crownImage.activeSelf);
        Assert.Equal(new[] { 150f, 40.5f }, Player("Asha").winningAmounts.Value.Select(p => p.amount));
    }

    [Fact]
    public void OwnCardsDealtBeforeTheSeatShowOnceSeated()
    {
        Stakes();
        Play("click PokerPlayOnline.PlayNowClick");
        // The cards come before the seat; the later user variables that seat the player must still
        // get them drawn.
        Host.Run("sfs join @ poker Poker_5_10", "sfs roomvars Poker_5_10 {\"small_blind\":5,\"big_blind\":10,\"handId\":\"H1\"}",
            "sfs uservars @ {\"cards\":\"HEARTS ACE,SPADES KING\"}", "wait 0.3", "sfs uservars @ {\"slot\":2,\"chips\":100,\"isActive\":true}", "wait 0.3");
        Assert.Equal("[image fill 1 sprite HEARTS ACE, image fill 1 sprite SPADES KING]", Host.Show("PlayerViewHolder.cards"));
    }

    [Fact]
    public void WinningAmountsReadTheSameOnADeviceWithADecimalComma()
    {
        Seated();
        // fr-FR writes decimals with a comma, yet 40.5 must still read as 40.5 after parsing.
        Host.InCulture("fr-FR", () =>
        {
            Host.Run("sfs fake Poker_5_10 Asha", "sfs uservars Asha {\"slot\":4,\"chips\":200,\"isActive\":true}", "wait 0.3",
                "sfs uservars Asha {\"winner\":true,\"winningAmounts\":\"0 150, 1 40.5\"}", "wait 0.3");
        });
        Assert.Equal(new[] { 150f, 40.5f }, Player("Asha").winningAmounts.Value.Select(p => p.amount));
    }

    [Fact]
    public void PrivateTableIsCreatedAndJoinedByCode()
    {
        Stakes();
        // onShow false lists the private-table stakes instead of the public ones.
        Host.Run("click PokerPlayOnline.onShow false");
        Host.WaitFor(() => Object.FindObjectOfType<PokerPlayOnline>().lstOfCreateRoomDetail.Count > 0);
        Host.Run("click PokerPlayOnline.OnAmountPlus", "click PokerPlayOnline.PlayNowClick");
        // The code returned for the new private room appears in the join dialog.
        Host.WaitFor(() => Host.Show("JoinOwnRoomDialog.txtCode") == "\"200001\"");
        Assert.Equal("\"200001\"", Host.Show("JoinOwnRoomDialog.txtCode"));
        Play("click JoinOwnRoomDialog.JoinRoom");
        Assert.Equal("Poker", Host.Scene);
        // The regex allows any fields before private_code.
        Assert.Matches("req::join::poker::private - .*\"private_code\":\"200001\"", Requests);
        // With 0 chips, clicking a seat opens the amount dialog, which proposes 40 at 10/20
        // blinds.
        Host.Run("sfs join @ poker Private_200001", "sfs roomvars Private_200001 {\"small_blind\":10,\"big_blind\":20}", "sfs uservars @ {\"chips\":0}",
            "wait 0.3", "click SlotsManager.OnSlotClick SlotView", "wait 0.2");
        Assert.Equal("\"40\"", Host.Show("TableAmountDialog.txtAmount"));

        // The code 12ab contains letters, so it is refused and the player stays on the Dashboard.
        Host.Run("scene Dashboard", "set PokerPlayWithFriends.privateCodeInput 12ab", "click PokerPlayWithFriends.OnJoinRoomClick", "wait 0.3");
        Assert.Equal("Dashboard", Host.Scene);
        Assert.Equal("\"Enter valid private code!!\"", Host.Show("Toast.messageText"));
        // Leading zeros are kept in the code that is sent.
        Host.Run("set PokerPlayWithFriends.privateCodeInput 0042");
        Play("click PokerPlayWithFriends.OnJoinRoomClick");
        Assert.Contains("\"private_code\":\"0042\"", Requests);
    }

    [Fact]
    public void FailedStakeListAndPrivateRoomRequestsHideTheOverlayAndShowTheError()
    {
        Stakes();
        Host.Run("click PokerPlayOnline.onShow false");
        Host.WaitFor(() => Object.FindObjectOfType<PokerPlayOnline>().lstOfCreateRoomDetail.Count > 0);
        // SetResponse makes the endpoint fail with status 500; the toast shows the HTTP status
        // line rather than the body's message.
        Program.RestBackend.SetResponse("game/poker/create_private_room", 500, "{\"status\":0,\"message\":\"Server error\"}");
        Host.Run("click PokerPlayOnline.PlayNowClick");
        Host.WaitFor(() => Host.Show("Toast.messageText") == "\"HTTP/1.1 500 Internal Server Error\"");
        // The loading overlay must be hidden again after the failure.
        Assert.Equal("inactive", Host.Show("Loading.panel"));
        Assert.Equal("\"HTTP/1.1 500 Internal Server Error\"", Host.Show("Toast.messageText"));

        // The same failure handling applies to the stake list endpoint.
        Program.RestBackend.SetResponse("game/poker/table_value", 503, "{\"status\":0,\"message\":\"Server busy\"}");
        Host.Run("click PokerPlayOnline.onShow true");
        Host.WaitFor(() => Host.Show("Toast.messageText") == "\"HTTP/1.1 503 Service Unavailable\"");
        Assert.Equal("inactive", Host.Show("Loading.panel"));
        Assert.Equal("\"HTTP/1.1 503 Service Unavailable\"", Host.Show("Toast.messageText"));
    }

    [Fact]
    public void SitOutTopUpDealerImageAndLeaving()
    {
        Seated();
        // Sitting out sends the request, then the server drops chips to 4, which opens the top-up
        // dialog.
        Host.Run("set SitOutHandler.toggle true", "sfs uservars @ {\"chips\":4,\"isSitOut\":true}", "wait 0.3");
        Assert.Contains("control.sit_out Poker_5_10 {\"isSitOut\":true", Requests);
        Assert.Equal("active", Host.Show("TableAmountDialog.panel"));
        // The 16 proposed here is 20 less the 4 chips left; 20 is also the amount asked for at
        // 5/10 in the empty-seat test.
        Assert.Equal("\"16\"", Host.Show("TableAmountDialog.txtAmount"));
        // Confirms a top-up of 50, which is sent as a withdraw, and then turns sit-out off.
        Host.Run("set TableAmountDialog.sliderAmount 50", "click TableAmountDialog.OnConfirmClick",
            "set SitOutHandler.toggle false", "wait 0.3");
        Assert.Contains("control.withdraw Poker_5_10 {\"amount\":50.0", Requests);
        Assert.Contains("control.sit_out Poker_5_10 {\"isSitOut\":false", Requests);

        Host.Run("set DealerChangeHandler.dealerNumber 3", "click DealerChangeHandler.OnClick", "wait 0.3");
        // The dealer image number is stored on the room, so the operator's room dump shows it.
        Assert.Contains("\"dealerImageNumber\":3", SfsServer.OperatorCommands.Execute(SfsServer.Server.Instance, "room Poker_5_10"));

        Host.Run("click Poker.InputManager.OnChangeTable", "wait 0.5");
        Assert.Equal("Poker", Host.Scene);
        // Changing table sends a second public join while staying in the Poker scene.
        Assert.Equal(2, Requests.Split('\n').Count(r => r.Contains("req::join::poker -")));
        Host.Run("click Poker.InputManager.OnBackToLobbyClick", "wait 0.5");
        Assert.Equal("Dashboard", Host.Scene);
    }

    [Fact]
    public void TipButtonsAndTheTipsReply()
    {
        Seated();
        // The four tip buttons; the requests below show that index 0 sends 10 and index 2 sends
        // 50.
        var tips = Object.FindObjectOfType<TipsHandler>().Container.GetComponentsInChildren<Button>();
        Assert.Equal(4, tips.Length);
        tips[0].onClick.Invoke();
        // A failed reply shows the server's message as the toast.
        Host.Run("wait 0.3", "sfs push @ send_tips_response {\"success\":false,\"message\":\"Low balance\"}");
        Assert.Equal("\"Low balance\"", Host.Show("Toast.messageText"));
        tips[2].onClick.Invoke();
        Host.Run("wait 0.3", "sfs push @ send_tips_response {\"success\":true,\"message\":\"\"}");
        // A successful reply with an empty message shows the thank-you text with the tipped
        // amount.
        Assert.Equal("\"Thank you for 50 point tip..\"", Host.Show("Toast.messageText"));
        Assert.Contains("control.send_tips Poker_5_10 {\"amount\":10", Requests);
        Assert.Contains("control.send_tips Poker_5_10 {\"amount\":50", Requests);
    }

    // The language chosen in the settings names the players' last actions and the tips reply (LanguageList).
    [Fact]
    public void LastActionAndTipsReplyInTheChosenLanguage()
    {
        Stakes();
        // Index 2 picks the language of the expected texts below.
        Host.Run("click SettingDialog.OnLanguageValueChanged 2");
        Play("click PokerPlayOnline.PlayNowClick");
        Host.Run("sfs join @ poker Poker_5_10", "sfs fake Poker_5_10 Asha",
            "sfs uservars Asha {\"slot\":4,\"chips\":200,\"isActive\":true,\"lastAction\":\"Fold\"}",
            "click Poker.InputManager.OnSendTipsClick 20", "sfs push @ send_tips_response {\"success\":true}", "wait 0.3");
        Assert.Equal("फ़ोल्ड", Player("Asha").playerView.Value.playerLastAction.text);
        Assert.Equal("\"20 पॉइंट टिप के लिए धन्यवाद..\"", Host.Show("Toast.messageText"));
    }

    [Fact]
    public void WalletBelowFourSmallBlindsIsRefused()
    {
        Stakes(15);
        // A wallet of 15 doesn't meet the ₹20 minimum at 5/10, so the player stays on the
        // Dashboard and sees an alert.
        Host.Run("click PokerPlayOnline.PlayNowClick", "wait 0.3");
        Assert.Equal("Dashboard", Host.Scene);
        Assert.Equal("\"Min Amount Required to Play is ₹20\"", Host.Show("AlertDialog.messageText"));
    }

    [Fact]
    public void BetButtonsAndRaiseLadderFollowTheBetAndChips()
    {
        Seated();
        // With currentBet 0, check is offered and the raise panel is shown.
        Host.Run("sfs uservars @ {\"turn\":true}", "wait 0.2");
        Assert.Equal("Button on btnCheck (active)", Host.Show("BetPanelHandler.btnCheck"));
        Assert.Equal("active", Host.Show("BetPanelHandler.panelRaise"));
        Host.Run("sfs roomvars Poker_5_10 {\"currentBet\":60}", "wait 0.2");
        // With currentBet 60 and 100 chips, the raise ladder runs in steps of 10 from 70 up to the
        // 100 chips.
        Assert.Equal("[70, 80, 90, 100]", Host.Show("RaiseHandler._bets"));
        Assert.Equal("Button on btnCall (active)", Host.Show("BetPanelHandler.btnCall"));
        // At 75 the raise panel closes and all-in is offered instead.
        Host.Run("sfs roomvars Poker_5_10 {\"currentBet\":75}", "wait 0.2");
        Assert.Equal("Button on btnAllIn (active)", Host.Show("BetPanelHandler.btnAllIn"));
        Assert.Equal("inactive", Host.Show("BetPanelHandler.panelRaise"));
        // At 95 the ladder is empty, so confirming has nothing to send.
        Host.Run("sfs roomvars Poker_5_10 {\"currentBet\":95}", "wait 0.2", "click RaiseHandler.OnConfirmClick", "wait 0.2");
        Assert.Equal("[]", Host.Show("RaiseHandler._bets"));
        // Not one place_bet request may appear anywhere in this test.
        Assert.Equal("", string.Join("\n", Requests.Split('\n').Where(r => r.Contains("place_bet"))));
    }

    [Fact]
    public void EmptySeatAsksForItsSeatWithAnAmountTheWalletCovers()
    {
        // The player starts with 0 chips and no slot, so a seat can be clicked.
        Seated("{\"chips\":0}");
        Host.Run("click SlotsManager.OnSlotClick SlotView", "wait 0.2");
        Assert.Equal("\"20\"", Host.Show("TableAmountDialog.txtAmount"));
        Host.Run("click TableAmountDialog.OnConfirmClick", "wait 0.3");
        // The seat request carries the proposed 20 and the clicked seat's slot 0.
        Assert.Contains("control.join_room Poker_5_10 {\"amount\":20.0,\"slot\":0", Requests);
        // With the wallet lowered to 10 the 20 can't be covered, so the dialog stays shut and an
        // alert shows instead.
        Host.Run("sfs push @ sync_profile " + Profile.Replace("WALLET", "10"), "wait 0.3", "click SlotsManager.OnSlotClick SlotView", "wait 0.2");
        Assert.Equal("inactive", Host.Show("TableAmountDialog.panel"));
        Assert.Equal("\"Not enough amount\"", Host.Show("AlertDialog.messageText"));
    }
}
