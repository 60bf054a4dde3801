/// <summary>
/// Maps each component of the Ludo context to a fixed integer index and keeps, at those same
/// indices, the component's display name and its System.Type. LudoContext passes TotalComponents,
/// componentNames and componentTypes to Entitas when it is built, so the constants and both arrays
/// must describe the same components in the same order. The index order follows the components'
/// full type names compared without regard to case. That is why the three Ludo-namespace types sit
/// between LastWinningAmount and the LudoAny listeners.
/// </summary>
public static class LudoComponentsLookup {

    /// <summary>
    /// The constants run without gaps from 0 to 70, so each one is also a valid position in
    /// componentNames and componentTypes; for example Configs = 8 gives componentNames[8] "Configs"
    /// and componentTypes[8] ConfigsComponent.
    /// </summary>
    public const int AnyAssetListener = 0;
    public const int AnyLudoOverBallListener = 1;
    public const int AnyLudoRemaingOverListener = 2;
    public const int Asset = 3;
    public const int BootAmountSelected = 4;
    public const int ButtonClick = 5;
    public const int CharacterName = 6;
    /// <summary>
    /// The namespace-qualified type Ludo.LastDiceNumberComponent sorts after
    /// LastWinningAmountComponent because the dot in "Ludo." sorts before any letter;
    /// componentTypes[16] carries the namespace, while componentNames[16] is just "LastDiceNumber".
    /// </summary>
    public const int CollectBootCommand = 7;
    public const int Configs = 8;
    public const int Destroy = 9;
    public const int EnableRoll = 10;
    public const int GameOver = 11;
    public const int GameRunning = 12;
    public const int GameState = 13;
    public const int HandId = 14;
    public const int LastWinningAmount = 15;
    public const int LastDiceNumber = 16;
    public const int LastTokenNumber = 17;
    public const int Tokens = 18;
    /// <summary>
    /// LudoAnyGameOverListener follows Tokens (18) because "Ludo.TokensComponent" compares lower
    /// than "LudoAny..." at the dot.
    /// </summary>
    public const int LudoAnyGameOverListener = 19;
    public const int LudoAnyGameStateListener = 20;
    public const int LudoAnyHandIdListener = 21;
    public const int LudoAnyResetGameListener = 22;
    public const int LudoAnyRoomBootListener = 23;
    public const int LudoAnyRoomPotAmountListener = 24;
    public const int LudoAnySlotListener = 25;
    public const int LudoAnyStartCountDownListener = 26;
    public const int LudoAnyTimeListener = 27;
    public const int LudoOverBall = 28;
    public const int LudoPlayerChipsListener = 29;
    public const int LudoPlayerNameListener = 30;
    public const int LudoPlayerProfilePicListener = 31;
    public const int LudoPlayerView = 32;
    public const int LudoRemaingOver = 33;
    public const int LudoSlots = 34;
    public const int MoveToken = 35;
    public const int MySlot = 36;
    public const int Notification = 37;
    public const int PlayerActive = 38;
    public const int PlayerBetCommand = 39;
    public const int PlayerChips = 40;
    /// <summary>
    /// Player (41) comes after PlayerChips (40) because the full names compare
    /// "PlayerChipsComponent" with "PlayerComponent" and "h" precedes "o"; the same rule puts
    /// RoomBoot (56) before Room (57) and Time (64) before Timeouts (65).
    /// </summary>
    public const int Player = 41;
    public const int PlayerId = 42;
    public const int PlayerName = 43;
    public const int PlayerProfilePic = 44;
    public const int PlayerSelf = 45;
    public const int PlayerTurn = 46;
    public const int PlayerTurnCount = 47;
    public const int PlayerVariable = 48;
    public const int PotAmount = 49;
    public const int PreviousDiceNumbers = 50;
    public const int ReferralCodeCommand = 51;
    public const int ResetGame = 52;
    public const int ResultDeclareCommand = 53;
    public const int Robot = 54;
    public const int RollDice = 55;
    public const int RoomBoot = 56;
    public const int Room = 57;
    public const int RoomPotAmount = 58;
    public const int RoomVariable = 59;
    public const int SignupBonus = 60;
    public const int Slot = 61;
    public const int StartCountDown = 62;
    public const int TeenPattiRefs = 63;
    public const int Time = 64;
    public const int Timeouts = 65;
    public const int TimeoutsListener = 66;
    public const int View = 67;
    public const int ViewIndex = 68;
    /// <summary>
    /// Winner precedes WinRank only under a case-insensitive comparison, where "n" comes before
    /// "r"; a case-sensitive ordinal comparison would put the uppercase "R" first.
    /// </summary>
    public const int Winner = 69;
    /// <summary>
    /// WinRank holds the highest index, 70, one less than TotalComponents.
    /// </summary>
    public const int WinRank = 70;

    /// <summary>
    /// Count of components, equal to the highest index plus one (70 + 1 = 71) and to the length of
    /// both arrays below; LudoContext hands it to Entitas as the number of component slots per
    /// entity. Adding a component means raising this value and extending both arrays at the
    /// matching position, and inserting anywhere but the end shifts every later constant.
    /// </summary>
    public const int TotalComponents = 71;

    /// <summary>
    /// Display names indexed by the constants above; entry i must name the component whose constant
    /// is i, because ContextInfo pairs these names with componentTypes by position.
    /// </summary>
    public static readonly string[] componentNames = {
        "AnyAssetListener",
        "AnyLudoOverBallListener",
        "AnyLudoRemaingOverListener",
        "Asset",
        "BootAmountSelected",
        "ButtonClick",
        "CharacterName",
        "CollectBootCommand",
        "Configs",
        "Destroy",
        "EnableRoll",
        "GameOver",
        "GameRunning",
        "GameState",
        "HandId",
        "LastWinningAmount",
        "LastDiceNumber",
        "LastTokenNumber",
        "Tokens",
        "LudoAnyGameOverListener",
        "LudoAnyGameStateListener",
        "LudoAnyHandIdListener",
        "LudoAnyResetGameListener",
        "LudoAnyRoomBootListener",
        "LudoAnyRoomPotAmountListener",
        "LudoAnySlotListener",
        "LudoAnyStartCountDownListener",
        "LudoAnyTimeListener",
        "LudoOverBall",
        "LudoPlayerChipsListener",
        "LudoPlayerNameListener",
        "LudoPlayerProfilePicListener",
        "LudoPlayerView",
        "LudoRemaingOver",
        "LudoSlots",
        "MoveToken",
        "MySlot",
        "Notification",
        "PlayerActive",
        "PlayerBetCommand",
        "PlayerChips",
        "Player",
        "PlayerId",
        "PlayerName",
        "PlayerProfilePic",
        "PlayerSelf",
        "PlayerTurn",
        "PlayerTurnCount",
        "PlayerVariable",
        "PotAmount",
        "PreviousDiceNumbers",
        "ReferralCodeCommand",
        "ResetGame",
        "ResultDeclareCommand",
        "Robot",
        "RollDice",
        "RoomBoot",
        "Room",
        "RoomPotAmount",
        "RoomVariable",
        "SignupBonus",
        "Slot",
        "StartCountDown",
        "TeenPattiRefs",
        "Time",
        "Timeouts",
        "TimeoutsListener",
        "View",
        "ViewIndex",
        "Winner",
        "WinRank"
    };

    /// <summary>
    /// Component classes in the same index order as componentNames, so componentTypes[Slot] (61) is
    /// SlotComponent; a mismatch here would pair an index with the wrong class inside ContextInfo.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyAssetListenerComponent),
        typeof(AnyLudoOverBallListenerComponent),
        typeof(AnyLudoRemaingOverListenerComponent),
        typeof(AssetComponent),
        typeof(BootAmountSelectedComponent),
        typeof(ButtonClickComponent),
        typeof(CharacterNameComponent),
        typeof(CollectBootCommandComponent),
        typeof(ConfigsComponent),
        typeof(DestroyComponent),
        typeof(EnableRollComponent),
        typeof(GameOverComponent),
        typeof(GameRunningComponent),
        typeof(GameStateComponent),
        typeof(HandIdComponent),
        typeof(LastWinningAmountComponent),
        typeof(Ludo.LastDiceNumberComponent),
        typeof(Ludo.LastTokenNumberComponent),
        typeof(Ludo.TokensComponent),
        typeof(LudoAnyGameOverListenerComponent),
        typeof(LudoAnyGameStateListenerComponent),
        typeof(LudoAnyHandIdListenerComponent),
        typeof(LudoAnyResetGameListenerComponent),
        typeof(LudoAnyRoomBootListenerComponent),
        typeof(LudoAnyRoomPotAmountListenerComponent),
        typeof(LudoAnySlotListenerComponent),
        typeof(LudoAnyStartCountDownListenerComponent),
        typeof(LudoAnyTimeListenerComponent),
        typeof(LudoOverBallComponent),
        typeof(LudoPlayerChipsListenerComponent),
        typeof(LudoPlayerNameListenerComponent),
        typeof(LudoPlayerProfilePicListenerComponent),
        typeof(LudoPlayerViewComponent),
        typeof(LudoRemaingOverComponent),
        typeof(LudoSlotsComponent),
        typeof(MoveTokenComponent),
        typeof(MySlotComponent),
        typeof(NotificationComponent),
        typeof(PlayerActiveComponent),
        typeof(PlayerBetCommandComponent),
        typeof(PlayerChipsComponent),
        typeof(PlayerComponent),
        typeof(PlayerIdComponent),
        typeof(PlayerNameComponent),
        typeof(PlayerProfilePicComponent),
        typeof(PlayerSelfComponent),
        typeof(PlayerTurnComponent),
        typeof(PlayerTurnCountComponent),
        typeof(PlayerVariableComponent),
        typeof(PotAmountComponent),
        typeof(PreviousDiceNumbersComponent),
        typeof(ReferralCodeCommandComponent),
        typeof(ResetGameComponent),
        typeof(ResultDeclareCommandComponent),
        typeof(RobotComponent),
        typeof(RollDiceComponent),
        typeof(RoomBootComponent),
        typeof(RoomComponent),
        typeof(RoomPotAmountComponent),
        typeof(RoomVariableComponent),
        typeof(SignupBonusComponent),
        typeof(SlotComponent),
        typeof(StartCountDownComponent),
        typeof(TeenPattiRefsComponent),
        typeof(TimeComponent),
        typeof(TimeoutsComponent),
        typeof(TimeoutsListenerComponent),
        typeof(ViewComponent),
        typeof(ViewIndexComponent),
        typeof(WinnerComponent),
        typeof(WinRankComponent)
    };
}
