/*
 * Checks rummy end to end as well as its card rules. Two tests play a public table and a private
 * table through the scripted server and the REST backend, one walks the tutorial, and three
 * theories call CardUtils directly on hands parsed from text. A hand is written as comma-separated
 * "SUIT RANK" cards with "|" between groups, the same text the server sends and the client returns
 * in card_group_update and declare. LastRequest reads the newest request, so each move is checked
 * right after it is made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Rummy;
using UnityEngine;
using Xunit;

public class RummyTests
{
    /// <summary>
    /// Four groups: a pure sequence, a sequence that uses HEARTS CARD_5 (the joker card in the
    /// public table test), a set, and leftovers holding a printed Joker; CardsSorter labels them in
    /// that order.
    /// </summary>
    const string Hand = "SPADES ACE,SPADES CARD_2,SPADES CARD_3|HEARTS CARD_7,HEARTS CARD_8,HEARTS CARD_5|CLUBS QUEEN,DIAMONDS QUEEN,HEARTS QUEEN|CLUBS CARD_9,DIAMONDS CARD_4,Joker,SPADES KING";

    // Firebase keeps its user between starts, as on a phone; each test begins signed out.
    static void Start()
    {
        Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
    }

    /// <summary>
    /// The most recent request the server received, as text.
    /// </summary>
    static string LastRequest => SfsServer.Server.Instance.ReceivedRequests.Last().ToString();

    static void PlayNow(int option)
    {
        // The dropdown option picks the table's points: option 2 sent 10 and option 1 sent 5 in
        // the public table test.
        Host.Run("set RummyPlayOnline.dropDownofPoints " + option, "click RummyPlayOnline.PlayNowClick");
        Host.WaitFor(() => Host.Scene == "Rummy");
        Host.Run("wait 0.5");
    }

    // Logged in with ₹5: the server refuses the ₹10 table; at a ₹5 table that the operator deals: joker HEARTS 5, my turn, the hand above.
    [Fact]
    public void PublicTableShowsTheDealtHandInLabelledGroupsAndSendsTheMoves()
    {
        Start();
        Host.LoginAsGuest();
        Host.Run(Profile(5), "wait 0.5");
        PlayNow(2);
        Assert.Contains(SfsServer.Server.Instance.ReceivedRequests, r => r.ToString() == "req::join::rummy - {\"points\":10.0}");
        // The server's error push is shown as a toast, after which the test goes back to the
        // Dashboard and picks the ₹5 table.
        Host.Run("sfs push @ error {\"message\":\"Not enough balance\"}", "wait 0.3");
        Assert.Equal("\"Not enough balance\"", Host.Show("Toast.messageText"));
        Host.Run("scene Dashboard", "wait 0.5");
        PlayNow(1);
        Host.Run("sfs join @ rummy R1",
            "sfs roomvars R1 {\"gameState\":\"Running\",\"jokerCard\":\"HEARTS CARD_5\",\"discardPile\":\"CLUBS KING\"}",
            "sfs uservars @ {\"slot\":0,\"isActive\":true,\"turn\":true,\"dropAmount\":20,\"cards\":\"" + Hand + "\"}",
            "wait 0.5");
        Assert.Contains(SfsServer.Server.Instance.ReceivedRequests, r => r.ToString() == "req::join::rummy - {\"points\":5.0}");
        // HEARTS CARD_5 stands in for the missing card in the second group, which makes it a
        // Sequence rather than Invalid.
        Assert.Equal("[\"Pure Seq\", \"Sequence\", \"Set\", \"Invalid\"]", Host.Show("CardsSorter._groups.labelObject.textDescription"));
        Assert.Equal("\"CLUBS KING\"", Host.Show("RummyController.refs.discardPileCard.Card.StringCard"));
        // The drop amount comes from the user variable dropAmount.
        Assert.Equal("\"Drop\n₹20\"", Host.Show("CardActionsManager.txtDropAmount"));

        // Grouping takes the two selected cards out of the last group and adds them as a new group
        // at the end.
        Host.Run("tap CardView \"CLUBS CARD_9\"", "tap CardView Joker", "click Rummy.InputManager.OnGroupClick", "wait 0.3");
        Assert.Contains("control.card_group_update R1 {\"cards\":\"SPADES ACE,SPADES CARD_2,SPADES CARD_3|HEARTS CARD_7,HEARTS CARD_8,HEARTS CARD_5|"
            + "CLUBS QUEEN,DIAMONDS QUEEN,HEARTS QUEEN|DIAMONDS CARD_4,SPADES KING|CLUBS CARD_9,Joker\"", LastRequest);

        Host.Run("click Rummy.InputManager.OnDeckClick", "wait 0.3");
        Assert.Contains("control.request_card R1 {\"from\":\"deck\"", LastRequest);

        // A discard is only made after cardRequested is set, as it would be after a draw.
        Host.Run("sfs uservars @ {\"cardRequested\":true}", "wait 0.3", "tap CardView \"SPADES KING\"", "click Rummy.InputManager.OnDiscardClick", "wait 0.3");
        Assert.Contains("control.discard_card R1 {\"card\":\"SPADES KING\"", LastRequest);

        // On my turn with a card drawn, the selected card closes the hand and the server judges the rest.
        Host.Run("sfs uservars @ {\"turn\":true,\"cardRequested\":true,\"cards\":\"" + Hand + "\"}", "wait 0.3", "tap CardView \"SPADES KING\"", "click Rummy.InputManager.OnDeclareClick", "wait 0.3");
        // The declared card is sent on its own and removed from the groups.
        Assert.Contains("control.declare R1 {\"card\":\"SPADES KING\",\"cards\":\"SPADES ACE,SPADES CARD_2,SPADES CARD_3|HEARTS CARD_7,HEARTS CARD_8,HEARTS CARD_5|"
            + "CLUBS QUEEN,DIAMONDS QUEEN,HEARTS QUEEN|CLUBS CARD_9,DIAMONDS CARD_4,Joker\"", LastRequest);

        // Another player declared: my groups go as they stand.
        Host.Run("sfs roomvars R1 {\"gameState\":\"Declaring\"}", "sfs uservars @ {\"turn\":false,\"cardRequested\":false}", "wait 0.3");
        Assert.Contains("(active)", Host.Show("CardActionsManager.btnDeclare"));
        Host.Run("click Rummy.InputManager.OnDeclareClick", "wait 0.3");
        Assert.Contains("control.declare R1 {\"cards\":\"SPADES ACE,", LastRequest);

        // lastHand and handHistory are JSON texts carried inside the variables, so they are
        // escaped once more.
        Host.Run("sfs roomvars R1 {\"gameState\":\"Result\",\"lastHand\":\"{\\\"joker_card\\\":\\\"HEARTS CARD_5\\\",\\\"users\\\":[{\\\"name\\\":\\\"Asha\\\",\\\"point\\\":\\\"20\\\",\\\"is_drop\\\":true,\\\"pl\\\":-20,\\\"cards\\\":\\\"\\\"}]}\"}",
            "sfs uservars @ {\"handHistory\":\"[{\\\"handId\\\":7,\\\"is_winner\\\":true,\\\"points\\\":0,\\\"pl\\\":20}]\"}", "wait 0.3", "click Rummy.InputManager.OnHandHistoryClick");
        // A dropped player's result shows Drop with its pl value of -20.
        Assert.Equal("\"Drop: ₹-20\"", Host.Show("PlayerResultItem.textWinning"));
        Assert.Equal("\"Result: Win\"", Host.Show("HandHistoryItemView.txtResult"));
    }

    /// <summary>
    /// Builds a sync_profile push whose main wallet is the given amount; every other balance is
    /// zero.
    /// </summary>
    static string Profile(int wallet) => "sfs push @ sync_profile {\"profileId\":\"p1\",\"numeric_id\":7,\"displayName\":\"Ravi\",\"imageUrl\":\"\",\"mainWallet\":" + wallet + ",\"winWallet\":0,"
        + "\"extraWallet\":0,\"email\":\"\",\"mobile\":\"\",\"otp_verified\":false,\"pan_status\":0,\"bank_status\":0,\"email_verified\":false,\"total_match\":0,"
        + "\"total_win\":0,\"rummy_total_match\":0,\"rummy_total_win\":0,\"notificationCount\":0}";

    [Fact]
    public void PrivateTableIsCreatedThenJoinedByItsCodeInTheRummyScene()
    {
        Start();
        Host.LoginAsGuest();
        // With a wallet of 0 the create request is refused with a toast.
        Host.Run(Profile(0), "wait 0.5", "click RummyUIPlayWithFriends.OnCreatePrivateTableClick", "wait 1");
        Assert.Equal("\"Not enough amount in both wallet to create the game.\"", Host.Show("Toast.messageText"));

        // The not-json rule makes create_table answer with text that can't be parsed, so the toast
        // reports a JSON parse error.
        Host.Run(Profile(15), "wait 0.5", "rest game/create_table not-json", "click RummyUIPlayWithFriends.OnCreatePrivateTableClick");
        Host.WaitFor(() => Host.Show("Toast.messageText").Contains("JSON"));
        Assert.Contains("JSON parse error", Host.Show("Toast.messageText"));
        // Clears that rule so the next create gets the normal reply.
        Program.RestBackend.ClearResponse("game/create_table");
        // Dropdown index 2 is sent as no_of_players=4 in the POST.
        Host.Run("set Dropdown#rummyPlayers 2", "click RummyUIPlayWithFriends.OnPlayerSelect Dropdown#rummyPlayers",
            "click RummyUIPlayWithFriends.OnCreatePrivateTableClick");
        Host.WaitFor(() => Host.Show("JoinOwnRoomDialog.txtCode") == "\"100001\"");
        Assert.Contains(Program.RestBackend.Requests, r => r.ToString().Contains("POST /game/create_table") && r.ToString().Contains("no_of_players=4"));
        Assert.Equal("\"100001\"", Host.Show("JoinOwnRoomDialog.txtCode"));
        var output = new System.IO.StringWriter();
        var console = System.Console.Out;
        // Share writes its text to the console, so the output is captured here and the original
        // writer is restored right after.
        System.Console.SetOut(output);
        Host.Run("click JoinOwnRoomDialog.CreatedRoomShare");
        System.Console.SetOut(console);
        Assert.Contains("entry ₹10,", output.ToString());
        Host.Run("click JoinOwnRoomDialog.JoinRoom", "wait 2");
        Assert.Equal("Rummy", Host.Scene);
        Assert.Contains(SfsServer.Server.Instance.ReceivedRequests, r => r.ToString() == "req::join::rummy::private - {\"private_code\":\"100001\"}");
    }

    // The cards of the tutorial hand whose member shows that colour: grey when selected, a green outline when highlighted.
    static IEnumerable<string> TutorialCards(string member, string colour)
    {
        // Card names are taken from the sprite of each image, in list order.
        var cards = Regex.Matches(Host.Show("TutorialCardSorter.myCardsList.Image"), "sprite ([^,\\]]+)").Select(m => m.Groups[1].Value).ToList();
        // The chosen member's colours are read in the same order, so index i in both lists is the
        // same card.
        var colours = Regex.Matches(Host.Show("TutorialCardSorter.myCardsList." + member), "RGBA\\([^)]*\\)").Select(m => m.Value).ToList();
        // Keeps the cards whose colour text equals the given one.
        return cards.Where((card, i) => colours[i] == colour);
    }

    const string Green = "RGBA(0.000, 1.000, 0.000, 1.000)", Grey = "RGBA(0.500, 0.500, 0.500, 1.000)";

    [Fact]
    public void TutorialFromTheDashboardIsWalkedByTappingTheHighlightedCardsAndLeftByBack()
    {
        Start();
        Host.LoginAsGuest();
        Host.Run("click RummyPlayOnline.TutorialClick", "wait 1.5");
        Assert.Equal("RummyTutorial", Host.Scene);
        Assert.Equal("[\"Pure Seq\", \"Sequence\", \"Set\", \"Invalid\"]", Host.Show("TutorialCardSorter.cardGroupViewLst.textDescription"));
        // The tutorial first highlights DIAMONDS CARD_2 alone.
        Assert.Equal(new[] { "DIAMONDS CARD_2" }, TutorialCards("Outline.effectColor", Green));

        // Only the highlighted DIAMONDS CARD_2 ends up selected (grey), even though HEARTS KING
        // was tapped first, and the highlight then moves to DIAMONDS CARD_3.
        Host.Run("tap TutorialCardView \"HEARTS KING\"", "tap TutorialCardView \"DIAMONDS CARD_2\"", "wait 0.5");
        Assert.Equal(new[] { "DIAMONDS CARD_2" }, TutorialCards("Image.color", Grey));
        Assert.Equal(new[] { "DIAMONDS CARD_3" }, TutorialCards("Outline.effectColor", Green));
        Host.Run("tap TutorialCardView \"DIAMONDS CARD_3\"", "wait 0.5", "tap TutorialCardView Joker", "wait 0.5");
        // Tapping DIAMONDS CARD_3 and then the Joker forms a new Sequence group ahead of Invalid.
        Assert.Equal("[\"Pure Seq\", \"Sequence\", \"Set\", \"Sequence\", \"Invalid\"]", Host.Show("TutorialCardSorter.cardGroupViewLst.textDescription"));
        Assert.Equal(new[] { "CLUBS CARD_7" }, TutorialCards("Outline.effectColor", Green));

        Host.Run("tap TutorialCardView \"CLUBS CARD_7\"", "wait 0.5");
        Assert.Equal("[\"Pure Seq\", \"Sequence\", \"Set\", \"Sequence\"]", Host.Show("TutorialCardSorter.cardGroupViewLst.textDescription"));
        // After the last highlighted card the Invalid group is gone and nothing is highlighted any
        // more.
        Assert.Empty(TutorialCards("Outline.effectColor", Green));
        Host.Run("tap Button#back", "wait 0.5");
        Assert.Equal("Dashboard", Host.Scene);
    }

    /// <summary>
    /// Parses "SUIT RANK" text by enum name; Joker sets joker and leaves suit and rank at 0, and an
    /// unknown name makes Enum.Parse throw.
    /// </summary>
    static Card C(string text) => new Card { joker = text == "Joker", cardSuit = text == "Joker" ? 0 : System.Enum.Parse<CardSuitEnum>(text.Split(' ')[0]), cardRank = text == "Joker" ? 0 : System.Enum.Parse<CardRankEnum>(text.Split(' ')[1]) };
    static List<Card> G(string cards) => cards.Split(',').Select(C).ToList();
    /// <summary>
    /// The joker card passed to the sequence and set checks, the same one dealt in the public table
    /// test.
    /// </summary>
    static readonly Card Five = C("HEARTS CARD_5");

    /// <summary>
    /// An ace counts low (A, 2, 3) and high (Q, K, A) but can't wrap (K, A, 2); mixed suits, a
    /// Joker, or only two cards all fail.
    /// </summary>
    [Theory]
    [InlineData("SPADES ACE,SPADES CARD_2,SPADES CARD_3", true)]
    [InlineData("SPADES QUEEN,SPADES KING,SPADES ACE", true)]
    [InlineData("SPADES KING,SPADES ACE,SPADES CARD_2", false)]
    [InlineData("SPADES CARD_4,SPADES CARD_5,SPADES CARD_6", true)]
    [InlineData("SPADES CARD_4,HEARTS CARD_5,SPADES CARD_6", false)]
    [InlineData("SPADES CARD_4,Joker,SPADES CARD_6", false)]
    [InlineData("SPADES CARD_4,SPADES CARD_5", false)]
    public void PureSequenceIsThreeOrMoreInARowOfOneSuitWithoutJokers(string cards, bool pure)
    {
        Assert.Equal(pure, CardUtils.IsPureSequence(G(cards)));
    }

    /// <summary>
    /// A Joker fills the gap in 7, 9, and a CLUBS CARD_5 also serves as a wild card, although Five
    /// is a HEARTS card. The gap in 7, 10 needs two fillers but has one Joker, so it fails. K, A
    /// with two Jokers passes, while mixed suits fail even with a Joker.
    /// </summary>
    [Theory]
    [InlineData("HEARTS CARD_7,HEARTS CARD_9,Joker", true)]
    [InlineData("HEARTS CARD_7,HEARTS CARD_8,CLUBS CARD_5", true)]
    [InlineData("HEARTS CARD_7,HEARTS CARD_10,Joker", false)]
    [InlineData("HEARTS KING,HEARTS ACE,Joker,Joker", true)]
    [InlineData("HEARTS CARD_7,CLUBS CARD_8,Joker", false)]
    public void JokersFillGapsAndEndsOfASequence(string cards, bool sequence)
    {
        Assert.Equal(sequence, CardUtils.IsSequence(G(cards), Five));
    }

    /// <summary>
    /// A repeated suit fails; two queens with a Joker and a SPADES CARD_5 form a set of four; five
    /// cards, or a mixed rank, fail.
    /// </summary>
    [Theory]
    [InlineData("CLUBS QUEEN,DIAMONDS QUEEN,HEARTS QUEEN", true)]
    [InlineData("CLUBS QUEEN,CLUBS QUEEN,HEARTS QUEEN", false)]
    [InlineData("CLUBS QUEEN,DIAMONDS QUEEN,Joker,SPADES CARD_5", true)]
    [InlineData("CLUBS QUEEN,DIAMONDS QUEEN,HEARTS QUEEN,SPADES QUEEN,Joker", false)]
    [InlineData("CLUBS QUEEN,DIAMONDS KING,HEARTS QUEEN", false)]
    public void SetIsThreeOrFourOfARankInDistinctSuits(string cards, bool set)
    {
        Assert.Equal(set, CardUtils.IsSet(G(cards), Five));
    }
}
