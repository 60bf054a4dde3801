/// <summary>
/// Gives each component of the Rummy context a fixed integer index and holds two parallel arrays
/// with each index's readable name and CLR type. RummyContext passes TotalComponents and both
/// arrays to Entitas, which uses the index to pick a slot in each entity's component storage and
/// uses the names and types as context information. All three must stay in step: constant N,
/// componentNames[N] and componentTypes[N] describe the same component, for example Cards = 4,
/// "Cards" and CardsComponent. Adding, removing or moving a component means changing the constants,
/// both arrays and TotalComponents together.
/// </summary>
public static class RummyComponentsLookup {

    /// <summary>
    /// Indices start at 0 and run without gaps up to 75. Each value is also a position in both
    /// arrays below, so inserting, reordering or skipping a number shifts every later lookup and
    /// pairs names and types with the wrong component.
    /// </summary>
    public const int AnyDeclaringListener = 0;
    public const int AnySelectedCardsListener = 1;
    public const int BootAmountSelected = 2;
    public const int ButtonClick = 3;
    public const int Cards = 4;
    public const int DeclaredListener = 5;
    public const int Destroy = 6;
    public const int DistributeCard = 7;
    public const int GameOver = 8;
    public const int GameRunning = 9;
    public const int GameState = 10;
    public const int HandId = 11;
    public const int MySlot = 12;
    public const int Notification = 13;
    public const int PlayerActive = 14;
    public const int PlayerCards = 15;
    public const int PlayerChips = 16;
    public const int Player = 17;
    public const int PlayerDealer = 18;
    public const int PlayerId = 19;
    public const int PlayerLastAction = 20;
    public const int PlayerName = 21;
    public const int PlayerPack = 22;
    /// <summary>
    /// PlayerPointsListener (23) and PlayerPoints (46) are separate components with unrelated
    /// indices. Similar names say nothing about how close their numbers are, so never derive one
    /// index from another.
    /// </summary>
    public const int PlayerPointsListener = 23;
    public const int PlayerProfilePic = 24;
    public const int PlayerSelf = 25;
    public const int PlayerSitOut = 26;
    public const int PlayerTurn = 27;
    public const int PlayerVariable = 28;
    public const int ResetGame = 29;
    public const int ResultDeclareCommand = 30;
    public const int RoomBoot = 31;
    public const int Room = 32;
    public const int RoomVariable = 33;
    /// <summary>
    /// From CardRequested (34) through WinningAmount (52) the types live in the Rummy namespace,
    /// even though the constant and name carry no namespace prefix. For example, index 40 is
    /// "DiscardHistory" and Rummy.DiscardHistoryComponent.
    /// </summary>
    public const int CardRequested = 34;
    public const int CardSpawnPosition = 35;
    public const int Declared = 36;
    public const int Declarer = 37;
    public const int Declaring = 38;
    public const int DiscardCardCommand = 39;
    public const int DiscardHistory = 40;
    public const int DiscardPile = 41;
    public const int DropAmount = 42;
    public const int HandHistory = 43;
    public const int JokerCard = 44;
    public const int LastHand = 45;
    public const int PlayerPoints = 46;
    public const int PlayerView = 47;
    public const int Refs = 48;
    public const int SelectedCards = 49;
    public const int TakeCardCommand = 50;
    public const int TurnArrangeCards = 51;
    public const int WinningAmount = 52;
    /// <summary>
    /// From 53 through 69 the names keep the Rummy prefix of their global-namespace types. For
    /// example, RummyAnyTimeListener (62) maps to RummyAnyTimeListenerComponent.
    /// </summary>
    public const int RummyAnyDistributeCardListener = 53;
    public const int RummyAnyGameOverListener = 54;
    public const int RummyAnyGameStateListener = 55;
    public const int RummyAnyHandIdListener = 56;
    public const int RummyAnyPlayerSitOutListener = 57;
    public const int RummyAnyResetGameListener = 58;
    public const int RummyAnyRoomBootListener = 59;
    public const int RummyAnySlotListener = 60;
    public const int RummyAnyStartCountDownListener = 61;
    public const int RummyAnyTimeListener = 62;
    public const int RummyConfigs = 63;
    public const int RummyPlayerCardsListener = 64;
    public const int RummyPlayerChipsListener = 65;
    public const int RummyPlayerLastActionListener = 66;
    public const int RummyPlayerNameListener = 67;
    public const int RummyPlayerPackListener = 68;
    public const int RummyPlayerProfilePicListener = 69;
    /// <summary>
    /// Slot (70) through Winner (75) use unprefixed names again, with global-namespace types.
    /// </summary>
    public const int Slot = 70;
    public const int StartCountDown = 71;
    public const int Time = 72;
    public const int TurnTime = 73;
    public const int ViewIndex = 74;
    public const int Winner = 75;

    /// <summary>
    /// Equals the number of constants above (0 to 75 gives 76) and the length of both arrays.
    /// Entitas sizes each entity's component storage from this count, so any index at or above it
    /// would not fit.
    /// </summary>
    public const int TotalComponents = 76;

    /// <summary>
    /// Entry i is the readable name for index i. The order must follow the constants exactly, or
    /// components are shown under another component's name.
    /// </summary>
    public static readonly string[] componentNames = {
        "AnyDeclaringListener",
        "AnySelectedCardsListener",
        "BootAmountSelected",
        "ButtonClick",
        "Cards",
        "DeclaredListener",
        "Destroy",
        "DistributeCard",
        "GameOver",
        "GameRunning",
        "GameState",
        "HandId",
        "MySlot",
        "Notification",
        "PlayerActive",
        "PlayerCards",
        "PlayerChips",
        "Player",
        "PlayerDealer",
        "PlayerId",
        "PlayerLastAction",
        "PlayerName",
        "PlayerPack",
        "PlayerPointsListener",
        "PlayerProfilePic",
        "PlayerSelf",
        "PlayerSitOut",
        "PlayerTurn",
        "PlayerVariable",
        "ResetGame",
        "ResultDeclareCommand",
        "RoomBoot",
        "Room",
        "RoomVariable",
        "CardRequested",
        "CardSpawnPosition",
        "Declared",
        "Declarer",
        "Declaring",
        "DiscardCardCommand",
        "DiscardHistory",
        "DiscardPile",
        "DropAmount",
        "HandHistory",
        "JokerCard",
        "LastHand",
        "PlayerPoints",
        "PlayerView",
        "Refs",
        "SelectedCards",
        "TakeCardCommand",
        "TurnArrangeCards",
        "WinningAmount",
        "RummyAnyDistributeCardListener",
        "RummyAnyGameOverListener",
        "RummyAnyGameStateListener",
        "RummyAnyHandIdListener",
        "RummyAnyPlayerSitOutListener",
        "RummyAnyResetGameListener",
        "RummyAnyRoomBootListener",
        "RummyAnySlotListener",
        "RummyAnyStartCountDownListener",
        "RummyAnyTimeListener",
        "RummyConfigs",
        "RummyPlayerCardsListener",
        "RummyPlayerChipsListener",
        "RummyPlayerLastActionListener",
        "RummyPlayerNameListener",
        "RummyPlayerPackListener",
        "RummyPlayerProfilePicListener",
        "Slot",
        "StartCountDown",
        "Time",
        "TurnTime",
        "ViewIndex",
        "Winner"
    };

    /// <summary>
    /// Entry i is the component type for index i. The list mixes global-namespace and
    /// Rummy-namespace types, so each typeof names its own namespace. Its length must match
    /// componentNames and TotalComponents.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyDeclaringListenerComponent),
        typeof(AnySelectedCardsListenerComponent),
        typeof(BootAmountSelectedComponent),
        typeof(ButtonClickComponent),
        typeof(CardsComponent),
        typeof(DeclaredListenerComponent),
        typeof(DestroyComponent),
        typeof(DistributeCardComponent),
        typeof(GameOverComponent),
        typeof(GameRunningComponent),
        typeof(GameStateComponent),
        typeof(HandIdComponent),
        typeof(MySlotComponent),
        typeof(NotificationComponent),
        typeof(PlayerActiveComponent),
        typeof(PlayerCardsComponent),
        typeof(PlayerChipsComponent),
        typeof(PlayerComponent),
        typeof(PlayerDealerComponent),
        typeof(PlayerIdComponent),
        typeof(PlayerLastActionComponent),
        typeof(PlayerNameComponent),
        typeof(PlayerPackComponent),
        typeof(PlayerPointsListenerComponent),
        typeof(PlayerProfilePicComponent),
        typeof(PlayerSelfComponent),
        typeof(PlayerSitOutComponent),
        typeof(PlayerTurnComponent),
        typeof(PlayerVariableComponent),
        typeof(ResetGameComponent),
        typeof(ResultDeclareCommandComponent),
        typeof(RoomBootComponent),
        typeof(RoomComponent),
        typeof(RoomVariableComponent),
        typeof(Rummy.CardRequestedComponent),
        typeof(Rummy.CardSpawnPositionComponent),
        typeof(Rummy.DeclaredComponent),
        typeof(Rummy.DeclarerComponent),
        typeof(Rummy.DeclaringComponent),
        typeof(Rummy.DiscardCardCommandComponent),
        typeof(Rummy.DiscardHistoryComponent),
        typeof(Rummy.DiscardPileComponent),
        typeof(Rummy.DropAmountComponent),
        typeof(Rummy.HandHistoryComponent),
        typeof(Rummy.JokerCardComponent),
        typeof(Rummy.LastHandComponent),
        typeof(Rummy.PlayerPointsComponent),
        typeof(Rummy.PlayerViewComponent),
        typeof(Rummy.RefsComponent),
        typeof(Rummy.SelectedCardsComponent),
        typeof(Rummy.TakeCardCommandComponent),
        typeof(Rummy.TurnArrangeCardsComponent),
        typeof(Rummy.WinningAmountComponent),
        typeof(RummyAnyDistributeCardListenerComponent),
        typeof(RummyAnyGameOverListenerComponent),
        typeof(RummyAnyGameStateListenerComponent),
        typeof(RummyAnyHandIdListenerComponent),
        typeof(RummyAnyPlayerSitOutListenerComponent),
        typeof(RummyAnyResetGameListenerComponent),
        typeof(RummyAnyRoomBootListenerComponent),
        typeof(RummyAnySlotListenerComponent),
        typeof(RummyAnyStartCountDownListenerComponent),
        typeof(RummyAnyTimeListenerComponent),
        typeof(RummyConfigsComponent),
        typeof(RummyPlayerCardsListenerComponent),
        typeof(RummyPlayerChipsListenerComponent),
        typeof(RummyPlayerLastActionListenerComponent),
        typeof(RummyPlayerNameListenerComponent),
        typeof(RummyPlayerPackListenerComponent),
        typeof(RummyPlayerProfilePicListenerComponent),
        typeof(SlotComponent),
        typeof(StartCountDownComponent),
        typeof(TimeComponent),
        typeof(TurnTimeComponent),
        typeof(ViewIndexComponent),
        typeof(WinnerComponent)
    };
}
