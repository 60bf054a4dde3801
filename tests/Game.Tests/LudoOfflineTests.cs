using System.Collections.Generic;
using System.Linq;
using Xunit;

// Ludo on this device with no server: variant and colour, vs robots, pass-and-play, and the offline rules.
public class LudoOfflineTests
{
    static LudoEntity Player(string id) => Contexts.sharedInstance.ludo.GetEntityWithPlayerId(id);

    // Seeds the engine's random numbers so that the next rolls, each drawn from all six faces, show these faces.
    static void NextRolls(params int[] faces)
    {
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            if (faces.All(face => UnityEngine.Random.Range(0, 6) == face - 1))
            {
                UnityEngine.Random.InitState(seed);
                return;
            }
        }
    }

    static void StartVsRobots(string variant)
    {
        Host.Start();
        Host.LoginAsGuest();
        Host.Run("click GameTypeSelectionDialog.SelectGameType " + variant,
            "click GameVariation.showVsComputer",
            "click UIPlayWithRobot.OnPlayButtonClick",
            "wait 1");
    }

    [Fact]
    public void ChosenVariantAndColourReachTheBoard()
    {
        Host.Start();
        Host.LoginAsGuest();
        Host.Run("click GameTypeSelectionDialog.SelectGameType cricket",
            "click GameVariation.showVsComputer",
            "set CharacterColorToggle#yellow.gameObject.Toggle true",
            "click UIPlayWithRobot.OnPlayButtonClick",
            "wait 1");
        Assert.Equal("Ludo", Host.Scene);
        Assert.Equal("s6_cricket", GameData.GameType);
        Assert.Equal("Yellow", Host.Show("LudoPlayerViewHolder#p0._color"));
        Assert.Equal("Green", Host.Show("LudoPlayerViewHolder#p1._color"));
    }

    [Fact]
    public void VsRobotsSixRollsAgainRobotPlaysAndWinShowsResult()
    {
        StartVsRobots("classic");
        Assert.Equal("Ludo_Classic", Host.Scene);
        NextRolls(6, 2, 4);
        Host.Run("click DiceView.RollDice", "wait 1", "tap TokenView#t0_0", "wait 1");
        Assert.Equal(1, Player("0").tokens.Value[0].position);
        Assert.True(Player("0").isPlayerTurn);
        Host.Run("click DiceView.RollDice", "wait 1");
        Assert.Equal(3, Player("0").tokens.Value[0].position);
        // A person's move scores the square reached, as a robot's does.
        Assert.Equal(3, Player("0").tokens.Value[0].point);
        Host.Run("wait 3");
        Assert.Equal(4, Player("1").lastDiceNumber.Value);
        Assert.True(Player("0").isPlayerTurn);

        Player("0").tokens.Value.ForEach(t => t.position = t.id == 0 ? 56 : 57);
        NextRolls(1);
        Host.Run("click DiceView.RollDice", "wait 3");
        Assert.True(Player("0").isWinner);
        Assert.Equal("active", Host.Show("UIResultDialog.robotWinPanel"));
        Host.Run("click Ludo.InputManager.OnBackToLobbyClick", "wait 1");
        Assert.Equal("Dashboard", Host.Scene);
    }

    [Fact]
    public void RobotThatBringsItsLastTokenHomeRollsNoMore()
    {
        StartVsRobots("classic");
        Player("1").tokens.Value.ForEach(t => t.position = t.id == 0 ? 56 : 57);
        // The person's one moves nothing; the robot's one brings its last token home and wins.
        NextRolls(1, 1);
        Host.Run("click DiceView.RollDice", "wait 5");
        Assert.True(Player("1").isWinner);
        Assert.False(Player("1").isPlayerTurn);
    }

    [Fact]
    public void CricketSoundsStayOffWithSoundEffectsOff()
    {
        Host.Start();
        Host.LoginAsGuest();
        Host.Run("open SettingDialogNew", "wait 0.5", "set SettingDialogNew.soundToggle false", "click SettingDialogNew.OnToggleSound", "wait 1.5",
            "click GameTypeSelectionDialog.SelectGameType cricket",
            "click GameVariation.showVsComputer",
            "click UIPlayWithRobot.OnPlayButtonClick",
            "wait 1");
        // The scene's sound list is blank: the four's clip is what the scoring plays.
        Singleton<LudoCricketSoundManager>.Instance.sounds.list.Add(new Sound { soundType = SoundType.FourRun });
        Player("0").tokens.Value[0].position = 6;
        NextRolls(4);
        Host.Run("click DiceView.RollDice", "wait 1.5");
        Assert.Equal(4, Player("0").tokens.Value[0].point);
        Assert.Equal("0", Host.Show("LudoCricketSoundManager.audioSource.volume"));
    }

    static LudoEntity[] StartPassAndPlayCricket()
    {
        Host.Start();
        Host.LoginAsGuest();
        Host.Run("click GameTypeSelectionDialog.SelectGameType cricket",
            "click GameVariation.onVariationButtionClick s6",
            "open UIPassAndPlay",
            "click UIPassAndPlay.FourPlayerToggle true",
            "set TMP_InputField#player1 Asha",
            "set TMP_InputField#player2 Bala",
            "set TMP_InputField#player3 Chitra",
            "set TMP_InputField#player4 Dev",
            "click UIPassAndPlay.OnPlayButtonClick",
            "wait 1");
        return Contexts.sharedInstance.ludo.GetEntities(LudoMatcher.Player);
    }

    // Rolls the dice of the player who holds the turn and moves the first token that may move; gives that player.
    static LudoEntity PlayTurn(LudoEntity[] players)
    {
        var turn = players.First(p => p.isPlayerTurn);
        var view = (4 - turn.slot.value) % 4;
        Host.Run("click DiceView#d" + view + ".RollDice", "frames 2");
        var hints = turn.tokens.Value.Where(t => t.hint).ToList();
        if (hints.Count > 1) Host.Run("tap TokenView#t" + view + "_" + hints[0].id, "frames 2");
        if (hints.Count == 1) Host.Run("wait 0.6");
        return turn;
    }

    [Fact]
    public void PassAndPlayCricketEndsAtTheOverLimitWithRanking()
    {
        var players = StartPassAndPlayCricket();
        Assert.Equal("\"Asha\"", Host.Show("LudoPlayerViewHolder#p0.userName"));
        LudoEntity Named(string name) => players.Single(p => p.playerName.value == name);
        // When the overs run out Bala has scored far more runs than Chitra, and Chitra than Dev: all but the last are ranked.
        Named("Bala").tokens.Value[0].point = 600;
        Named("Chitra").tokens.Value[0].point = 400;
        Named("Dev").tokens.Value[0].point = 200;
        UnityEngine.Random.InitState(7);
        var rolls = 0;
        for (int i = 0; i < 300 && !players.Any(p => p.isWinner); i++)
        {
            rolls = players.Sum(p => p.previousDiceNumbers.Value.Count);
            PlayTurn(players);
        }
        Assert.Equal("\"0\"", Host.Show("GameRemainOverTextBinder.gameOverBallText"));
        Assert.Equal(new[] { "Bala", "Chitra", "Dev" }, players.Where(p => p.isWinner).OrderBy(p => p.winRank.Value).Select(p => p.playerName.value));
        Host.Run("wait 2.5");
        // The roll that reached the over limit ranked the players and gave no dice, so nothing moved after the result.
        Assert.Equal(rolls, players.Sum(p => p.previousDiceNumbers.Value.Count));
        Assert.Equal("active", Host.Show("UIResultDialog.passAndPlayPanel"));
        Assert.Equal("\"Bala\"", Host.Show("TextMeshProUGUI#player0"));
        Assert.Equal("\"Chitra\"", Host.Show("TextMeshProUGUI#player1"));
        Assert.Equal("\"Dev\"", Host.Show("TextMeshProUGUI#player2"));
        Assert.Equal("\"Asha\"", Host.Show("TextMeshProUGUI#player3"));
        Host.Run("click Ludo.InputManager.OnBackToLobbyClick", "wait 1");
        Assert.Equal("Dashboard", Host.Scene);
    }

    [Fact]
    public void PassAndPlayRollerRankedByTheOverLimitGetsNoDice()
    {
        var players = StartPassAndPlayCricket();
        var room = Contexts.sharedInstance.ludo.roomEntity;
        UnityEngine.Random.InitState(7);
        LudoEntity roller = null;
        for (int i = 0; i < 300 && (roller == null || room.ludoOverBall.value != "5.6" || roller.isPlayerTurn); i++) roller = PlayTurn(players);
        // The next roll reaches the limit: its roller leads and is ranked, and the two behind him tie, so a super over begins.
        var next = players.Single(p => p.isPlayerTurn);
        var tied = players.Where(p => p != next).Take(2).ToList();
        foreach (var player in players)
        {
            player.tokens.Value.ForEach(t => (t.point, t.wicket) = (0, 0));
            player.tokens.Value[0].point = player == next ? 600 : tied.Contains(player) ? 400 : 0;
        }
        var rolls = next.previousDiceNumbers.Value.Count;
        PlayTurn(players);
        Host.Run("wait 1");
        Assert.Equal(1, next.winRank.Value);
        Assert.Equal("0.0", room.ludoOverBall.value);
        Assert.Equal(rolls, next.previousDiceNumbers.Value.Count);
        Assert.Equal(600, next.tokens.Value.Sum(t => t.point));
        Assert.False(next.isPlayerTurn);
        Assert.Single(players, p => p.isPlayerTurn);
    }

    [Fact]
    public void KillRollsAgainAndRobotsLbwAndWicketSquaresCount()
    {
        StartVsRobots("classic");
        Player("0").tokens.Value[0].position = 10;
        Player("1").tokens.Value[0].position = Player("1").tokens.Value[0].point = 39;
        NextRolls(3);
        Host.Run("click DiceView.RollDice", "wait 1.5");
        Assert.Equal(13, Player("0").tokens.Value[0].position);
        // The captured token is home with a wicket, and its classic points follow it there.
        var captured = Player("1").tokens.Value.Single(t => t.id == 0);
        Assert.Equal((0, 1, 0), (captured.position, captured.wicket, captured.point));
        Assert.True(Player("0").isPlayerTurn);

        StartVsRobots("cricket");
        Player("1").tokens.Value[0].position = 8;
        NextRolls(4, 3);
        Host.Run("click DiceView.RollDice", "wait 5");
        Assert.Contains(Player("1").tokens.Value.Single(t => t.id == 0).position, new[] { 0, 11 });
        Assert.True(Player("0").isPlayerTurn);

        // Then from 4 a three lands on the wicket square 7: the robot's token is out and counts a wicket.
        var token = Player("1").tokens.Value.Single(t => t.id == 0);
        var wickets = token.wicket;
        token.position = 4;
        NextRolls(4, 3);
        Host.Run("click DiceView.RollDice", "wait 5");
        token = Player("1").tokens.Value.Single(t => t.id == 0);
        Assert.Equal(0, token.position);
        Assert.Equal(wickets + 1, token.wicket);

        // A person's token that lands there is out the same way.
        Player("0").tokens.Value[0].position = 4;
        NextRolls(3);
        Host.Run("click DiceView.RollDice", "wait 1.5");
        Assert.Equal(0, Player("0").tokens.Value[0].position);
        Assert.Equal(1, Player("0").tokens.Value[0].wicket);
    }

    [Fact]
    public void TokenOutLbwOnTheSquareOfItsCaptureSoundsTheCapture()
    {
        // The person's token moves 5 → 11, its LBW square, where the robot's token stands (37 on the robot's side), and is out.
        var exceptions = Host.ExceptionsWhile(() =>
        {
            StartVsRobots("cricket");
            var mine = Player("0").tokens.Value[0];
            (mine.position, mine.lbwPossiblity, mine.lbwCount) = (5, new List<string> { "1" }, 0);
            Player("1").tokens.Value.Single(t => t.id == 0).position = 37;
            NextRolls(6);
            Host.Run("click DiceView.RollDice", "wait 1", "tap TokenView#t0_0", "wait 2");
            Assert.Equal((0, 1), (Player("0").tokens.Value[0].position, Player("0").tokens.Value[0].wicket));
            var captured = Player("1").tokens.Value.Single(t => t.id == 0);
            // The capture sounds after the steps of the move that captured.
            Assert.Equal((0, 1, 6), (captured.position, captured.wicket, captured.delayCount));

            // A robot's token does the same on the person's token.
            StartVsRobots("cricket");
            var robot = Player("1").tokens.Value.Single(t => t.id == 0);
            (robot.position, robot.lbwPossiblity, robot.lbwCount) = (5, new List<string> { "1" }, 0);
            Player("0").tokens.Value[0].position = 37;
            Player("0").tokens.Value[1].position = 40;
            NextRolls(1, 6);
            Host.Run("click DiceView.RollDice", "wait 1", "tap TokenView#t0_1", "wait 5");
            robot = Player("1").tokens.Value.Single(t => t.id == 0);
            Assert.Equal((0, 1), (robot.position, robot.wicket));
            captured = Player("0").tokens.Value.Single(t => t.id == 0);
            Assert.Equal((0, 1, 6), (captured.position, captured.wicket, captured.delayCount));
        });
        Assert.Empty(exceptions);
    }

    [Fact]
    public void CricketCaptureIsAWicketAndAWideRollsAgainOnce()
    {
        StartVsRobots("cricket");
        Player("0").tokens.Value[0].position = 1;
        Player("1").tokens.Value.Single(t => t.id == 1).position = 31;
        NextRolls(4);
        Host.Run("click DiceView.RollDice", "wait 1.5");
        var captured = Player("1").tokens.Value.Single(t => t.id == 1);
        Assert.Equal((0, 1), (captured.position, captured.wicket));
        Assert.True(Player("0").isPlayerTurn);

        // From 22 a four lands on the wide square 26 and rolls again; a one after it to 27 is a plain move and passes the turn.
        Player("0").tokens.Value[0].position = 22;
        NextRolls(4, 1);
        Host.Run("click DiceView.RollDice", "wait 1.5", "click DiceView.RollDice", "wait 1.5");
        Assert.Equal(27, Player("0").tokens.Value[0].position);
        Assert.False(Player("0").isPlayerTurn);
    }

    [Fact]
    public void RobotTurnStopsWhenTheGameIsLeftOrOver()
    {
        var exceptions = Host.ExceptionsWhile(() =>
        {
            // A one leaves no token home, so the robot's turn begins; the table is changed, then left, during it.
            StartVsRobots("classic");
            NextRolls(1);
            Host.Run("click DiceView.RollDice", "wait 1", "click Ludo.InputManager.OnChangeTable", "wait 3");
            Assert.True(Player("0").isPlayerTurn);
            Assert.False(Player("1").hasLastDiceNumber);
            NextRolls(1);
            // The new table counts its first ball, though the person rolled last on the table before.
            Host.Run("click DiceView.RollDice", "frames 2");
            Assert.Equal("0.1", Contexts.sharedInstance.ludo.roomEntity.ludoOverBall.value);
            Host.Run("wait 1", "click Ludo.InputManager.OnBackToLobbyClick", "wait 3");
            Assert.Equal("Dashboard", Host.Scene);

            // With four players the robots roll no more once the person has won.
            Host.Run("click GameTypeSelectionDialog.SelectGameType classic",
                "click GameVariation.showVsComputer",
                "click UIPlayWithRobot.FourPlayerToggle true",
                "click UIPlayWithRobot.OnPlayButtonClick",
                "wait 1");
            Player("0").tokens.Value.ForEach(t => t.position = t.id == 0 ? 56 : 57);
            NextRolls(1);
            Host.Run("click DiceView.RollDice", "wait 5");
        });
        Assert.True(Player("0").isWinner);
        Assert.DoesNotContain(Contexts.sharedInstance.ludo.GetEntities(LudoMatcher.Robot), robot => robot.hasLastDiceNumber);
        Assert.Empty(exceptions);
    }
}
