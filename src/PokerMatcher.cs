/// <summary>
/// Supplies one cached Entitas matcher per PokerEntity component, each requiring that single
/// component, plus thin wrappers that build combined AllOf and AnyOf matchers. Every component
/// property builds its matcher lazily on first read from the index in PokerComponentsLookup. It
/// attaches the lookup's shared name table so the matcher can print component names rather than
/// bare index numbers, then keeps it in a private static field that later reads return. Those
/// static fields are the only state, and they are shared by every caller in the process. The four
/// combining helpers build a new matcher on each call and store nothing.
/// </summary>
public sealed class PokerMatcher {

    /// <summary>
    /// Holds the built matcher once the property below has run. It stays null until the first read,
    /// and nothing in the class resets it afterwards.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherAnyCurrentBetListener;

    public static Entitas.IMatcher<PokerEntity> AnyCurrentBetListener {
        get {
            // The null check is what makes construction lazy. For example, the first read finds
            // null and builds the matcher, and the second and later reads skip straight to the
            // return with the same object.
            if (_matcherAnyCurrentBetListener == null) {
                // Matcher.AllOf hands back the IAllOfMatcher interface. The cast to the concrete
                // Matcher<PokerEntity> is needed only so the next line can reach its
                // componentNames field.
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.AnyCurrentBetListener);
                // This assigns the whole name array from the lookup, not a single name. The
                // matcher picks the entry at its own index when it prints itself. Arrays are
                // reference types, so every cached matcher points at the same array instance.
                matcher.componentNames = PokerComponentsLookup.componentNames;
                // The field is written only after the names are attached. A later read therefore
                // never sees a matcher without its name table.
                _matcherAnyCurrentBetListener = matcher;
            }

            // Returning one shared instance means repeated lookups allocate nothing. Code that
            // compares matchers by reference also sees the same object every time.
            return _matcherAnyCurrentBetListener;
        }
    }

    /// <summary>
    /// Same lazy pattern as above, keyed to the BigBlind component index.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherBigBlind;

    /// <summary>
    /// Matches on presence only. An entity qualifies as long as it holds a BigBlind component,
    /// whatever data that component carries.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> BigBlind {
        get {
            if (_matcherBigBlind == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.BigBlind);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherBigBlind = matcher;
            }

            return _matcherBigBlind;
        }
    }

    /// <summary>
    /// Cached matcher for the BootAmountSelected index. It is built only if something reads the
    /// property, so unused matchers are never allocated.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherBootAmountSelected;

    /// <summary>
    /// Adding BootAmountSelected to an entity brings it into a set built from this matcher, and
    /// removing the component takes it out again. Replacing the component keeps the entity
    /// matching, because the component is still present.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> BootAmountSelected {
        get {
            if (_matcherBootAmountSelected == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.BootAmountSelected);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherBootAmountSelected = matcher;
            }

            return _matcherBootAmountSelected;
        }
    }

    /// <summary>
    /// Cache slot for the ButtonClick matcher. Like every field here, it is static, so all contexts
    /// of PokerEntity share the one instance.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherButtonClick;

    /// <summary>
    /// Requires the ButtonClick component alone. An entity holding ButtonClick together with any
    /// other components still matches, since AllOf ignores extra components.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> ButtonClick {
        get {
            if (_matcherButtonClick == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.ButtonClick);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherButtonClick = matcher;
            }

            return _matcherButtonClick;
        }
    }

    /// <summary>
    /// Cache for the Cards matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherCards;

    /// <summary>
    /// Matches entities with a Cards component. It does not look at the entity's other components,
    /// so entities with CommunityCards or PlayerCards but no Cards do not match.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Cards {
        get {
            if (_matcherCards == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Cards);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherCards = matcher;
            }

            return _matcherCards;
        }
    }

    /// <summary>
    /// Cache for the CardShowCommand matcher, filled on first read.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherCardShowCommand;

    /// <summary>
    /// Single-index AllOf over CardShowCommand. If PokerComponentsLookup drops or renames that
    /// member, this line stops compiling, which keeps the matcher list aligned with the lookup.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> CardShowCommand {
        get {
            if (_matcherCardShowCommand == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.CardShowCommand);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherCardShowCommand = matcher;
            }

            return _matcherCardShowCommand;
        }
    }

    /// <summary>
    /// Cache for the CommunityCards matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherCommunityCards;

    /// <summary>
    /// Matches every entity that holds CommunityCards, one or many. The matcher itself places no
    /// limit on how many entities qualify.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> CommunityCards {
        get {
            if (_matcherCommunityCards == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.CommunityCards);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherCommunityCards = matcher;
            }

            return _matcherCommunityCards;
        }
    }

    /// <summary>
    /// Cache for the CurrentBet matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherCurrentBet;

    /// <summary>
    /// Presence test only. For example, an entity whose CurrentBet component stores a zero amount
    /// still matches, because the matcher checks the index and never reads the value.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> CurrentBet {
        get {
            if (_matcherCurrentBet == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.CurrentBet);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherCurrentBet = matcher;
            }

            return _matcherCurrentBet;
        }
    }

    /// <summary>
    /// Cache for the Destroy matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherDestroy;

    /// <summary>
    /// Matches any entity carrying the Destroy component. The check is the same whether the
    /// component has fields or none.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Destroy);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    /// <summary>
    /// Cache for the DistributeCard matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherDistributeCard;

    /// <summary>
    /// Built from the DistributeCard index only. It is separate from the
    /// PokerAnyDistributeCardListener matcher further down, which uses a different index and
    /// matches different entities.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> DistributeCard {
        get {
            if (_matcherDistributeCard == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.DistributeCard);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherDistributeCard = matcher;
            }

            return _matcherDistributeCard;
        }
    }

    /// <summary>
    /// Cache for the GameOver matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherGameOver;

    /// <summary>
    /// Requires GameOver. An entity matches this and GameRunning together only if it holds both
    /// components, and each matcher tests its own index independently.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> GameOver {
        get {
            if (_matcherGameOver == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.GameOver);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherGameOver = matcher;
            }

            return _matcherGameOver;
        }
    }

    /// <summary>
    /// Cache for the GameRunning matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherGameRunning;

    /// <summary>
    /// Lazily built AllOf matcher on the GameRunning index. The name table is attached before
    /// caching, as in every other property here.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> GameRunning {
        get {
            if (_matcherGameRunning == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.GameRunning);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherGameRunning = matcher;
            }

            return _matcherGameRunning;
        }
    }

    /// <summary>
    /// Cache for the GameState matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherGameState;

    /// <summary>
    /// Matches entities that hold a GameState component. It does not distinguish between the values
    /// that component may contain.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> GameState {
        get {
            if (_matcherGameState == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.GameState);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherGameState = matcher;
            }

            return _matcherGameState;
        }
    }

    /// <summary>
    /// Cache for the HandId matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherHandId;

    /// <summary>
    /// Requires HandId. Two entities with equal HandId values both match, because matching never
    /// compares component contents.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> HandId {
        get {
            if (_matcherHandId == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.HandId);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherHandId = matcher;
            }

            return _matcherHandId;
        }
    }

    /// <summary>
    /// Cache for the MainWinner matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherMainWinner;

    /// <summary>
    /// Single-component matcher over MainWinner. It is distinct from the Winner matcher below, so
    /// an entity holding only Winner is not matched here.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> MainWinner {
        get {
            if (_matcherMainWinner == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.MainWinner);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherMainWinner = matcher;
            }

            return _matcherMainWinner;
        }
    }

    /// <summary>
    /// Cache for the MySlot matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherMySlot;

    /// <summary>
    /// Matches entities with MySlot. This is a different index from Slot, so the two matchers can
    /// select different entities.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> MySlot {
        get {
            if (_matcherMySlot == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.MySlot);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherMySlot = matcher;
            }

            return _matcherMySlot;
        }
    }

    /// <summary>
    /// Cache for the Notification matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherNotification;

    /// <summary>
    /// Built once from the Notification index. Later reads cost one null comparison and a field
    /// load.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Notification {
        get {
            if (_matcherNotification == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Notification);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherNotification = matcher;
            }

            return _matcherNotification;
        }
    }

    /// <summary>
    /// Cache for the PendingBet matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPendingBet;

    /// <summary>
    /// Matches entities holding PendingBet. It is separate from PendingBetListener below, which
    /// selects entities holding the listener component instead.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PendingBet {
        get {
            if (_matcherPendingBet == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PendingBet);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPendingBet = matcher;
            }

            return _matcherPendingBet;
        }
    }

    /// <summary>
    /// Cache for the PendingBetListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPendingBetListener;

    /// <summary>
    /// Matches entities that carry a PendingBetListener component. Whether such an entity also
    /// holds PendingBet makes no difference to this matcher.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PendingBetListener {
        get {
            if (_matcherPendingBetListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PendingBetListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPendingBetListener = matcher;
            }

            return _matcherPendingBetListener;
        }
    }

    /// <summary>
    /// Cache for the PlayerActive matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerActive;

    /// <summary>
    /// Requires PlayerActive. To demand it together with Player, pass both cached matchers to the
    /// AllOf helper at the end of the class.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerActive {
        get {
            if (_matcherPlayerActive == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerActive);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerActive = matcher;
            }

            return _matcherPlayerActive;
        }
    }

    /// <summary>
    /// Cache for the PlayerCards matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerCards;

    /// <summary>
    /// Matches entities holding PlayerCards.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerCards {
        get {
            if (_matcherPlayerCards == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerCards);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerCards = matcher;
            }

            return _matcherPlayerCards;
        }
    }

    /// <summary>
    /// Cache for the PlayerChips matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerChips;

    /// <summary>
    /// Presence-only match on PlayerChips. An entity with an empty or zero chip value still
    /// qualifies.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerChips {
        get {
            if (_matcherPlayerChips == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerChips);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerChips = matcher;
            }

            return _matcherPlayerChips;
        }
    }

    /// <summary>
    /// Cache for the Player matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayer;

    /// <summary>
    /// Requires the Player component only. Entities that also hold PlayerId, PlayerName and similar
    /// components still match, but holding only those without Player does not.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Player {
        get {
            if (_matcherPlayer == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Player);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayer = matcher;
            }

            return _matcherPlayer;
        }
    }

    /// <summary>
    /// Cache for the PlayerDealer matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerDealer;

    /// <summary>
    /// Matches entities carrying PlayerDealer.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerDealer {
        get {
            if (_matcherPlayerDealer == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerDealer);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerDealer = matcher;
            }

            return _matcherPlayerDealer;
        }
    }

    /// <summary>
    /// Cache for the PlayerId matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerId;

    /// <summary>
    /// Matches on the presence of PlayerId. It cannot look up a player by a particular id value;
    /// that requires reading the component from the matched entities.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerId {
        get {
            if (_matcherPlayerId == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerId);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerId = matcher;
            }

            return _matcherPlayerId;
        }
    }

    /// <summary>
    /// Cache for the PlayerLastAction matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerLastAction;

    /// <summary>
    /// Matches entities with PlayerLastAction. Replacing that component with a new action leaves
    /// the entity matched, since the component stays present.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerLastAction {
        get {
            if (_matcherPlayerLastAction == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerLastAction);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerLastAction = matcher;
            }

            return _matcherPlayerLastAction;
        }
    }

    /// <summary>
    /// Cache for the PlayerName matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerName;

    /// <summary>
    /// Matches entities holding PlayerName.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerName {
        get {
            if (_matcherPlayerName == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerName);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerName = matcher;
            }

            return _matcherPlayerName;
        }
    }

    /// <summary>
    /// Cache for the PlayerPack matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerPack;

    /// <summary>
    /// Requires PlayerPack. It is separate from PokerPlayerPackListener, which matches on the
    /// listener component's index.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerPack {
        get {
            if (_matcherPlayerPack == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerPack);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerPack = matcher;
            }

            return _matcherPlayerPack;
        }
    }

    /// <summary>
    /// Cache for the PlayerSelf matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerSelf;

    /// <summary>
    /// Matches any entity that holds PlayerSelf. The matcher does not require it to be unique; if
    /// several entities carry it, all of them match.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerSelf {
        get {
            if (_matcherPlayerSelf == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerSelf);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerSelf = matcher;
            }

            return _matcherPlayerSelf;
        }
    }

    /// <summary>
    /// Cache for the PlayerSitOut matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerSitOut;

    /// <summary>
    /// Matches entities holding PlayerSitOut. To select players without it, a caller must exclude
    /// this index separately.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerSitOut {
        get {
            if (_matcherPlayerSitOut == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerSitOut);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerSitOut = matcher;
            }

            return _matcherPlayerSitOut;
        }
    }

    /// <summary>
    /// Cache for the PlayerTurn matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerTurn;

    /// <summary>
    /// Matches entities carrying PlayerTurn.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerTurn {
        get {
            if (_matcherPlayerTurn == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerTurn);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerTurn = matcher;
            }

            return _matcherPlayerTurn;
        }
    }

    /// <summary>
    /// Cache for the PlayerTurnCount matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerTurnCount;

    /// <summary>
    /// Presence test on PlayerTurnCount. A stored count of zero still matches.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerTurnCount {
        get {
            if (_matcherPlayerTurnCount == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerTurnCount);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerTurnCount = matcher;
            }

            return _matcherPlayerTurnCount;
        }
    }

    /// <summary>
    /// Cache for the PlayerVariable matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerVariable;

    /// <summary>
    /// Matches entities holding PlayerVariable.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerVariable {
        get {
            if (_matcherPlayerVariable == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerVariable);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerVariable = matcher;
            }

            return _matcherPlayerVariable;
        }
    }

    /// <summary>
    /// Cache for the PlayerView matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPlayerView;

    /// <summary>
    /// Matches entities with PlayerView. Like the other properties, it returns the same instance on
    /// every read after the first.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PlayerView {
        get {
            if (_matcherPlayerView == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PlayerView);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPlayerView = matcher;
            }

            return _matcherPlayerView;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyDistributeCardListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyDistributeCardListener;

    /// <summary>
    /// Matches entities holding the PokerAnyDistributeCardListener component, which is a different
    /// index from DistributeCard.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyDistributeCardListener {
        get {
            if (_matcherPokerAnyDistributeCardListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyDistributeCardListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyDistributeCardListener = matcher;
            }

            return _matcherPokerAnyDistributeCardListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyGameOverListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyGameOverListener;

    /// <summary>
    /// Matches entities carrying PokerAnyGameOverListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyGameOverListener {
        get {
            if (_matcherPokerAnyGameOverListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyGameOverListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyGameOverListener = matcher;
            }

            return _matcherPokerAnyGameOverListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyGameStateListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyGameStateListener;

    /// <summary>
    /// Matches entities carrying PokerAnyGameStateListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyGameStateListener {
        get {
            if (_matcherPokerAnyGameStateListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyGameStateListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyGameStateListener = matcher;
            }

            return _matcherPokerAnyGameStateListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyHandIdListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyHandIdListener;

    /// <summary>
    /// Matches entities carrying PokerAnyHandIdListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyHandIdListener {
        get {
            if (_matcherPokerAnyHandIdListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyHandIdListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyHandIdListener = matcher;
            }

            return _matcherPokerAnyHandIdListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyPlayerSitOutListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyPlayerSitOutListener;

    /// <summary>
    /// Matches entities carrying PokerAnyPlayerSitOutListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyPlayerSitOutListener {
        get {
            if (_matcherPokerAnyPlayerSitOutListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyPlayerSitOutListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyPlayerSitOutListener = matcher;
            }

            return _matcherPokerAnyPlayerSitOutListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyResetGameListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyResetGameListener;

    /// <summary>
    /// Matches entities carrying PokerAnyResetGameListener. It is separate from the ResetGame
    /// matcher further down.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyResetGameListener {
        get {
            if (_matcherPokerAnyResetGameListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyResetGameListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyResetGameListener = matcher;
            }

            return _matcherPokerAnyResetGameListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyRoomPotAmountListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyRoomPotAmountListener;

    /// <summary>
    /// Matches entities carrying PokerAnyRoomPotAmountListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyRoomPotAmountListener {
        get {
            if (_matcherPokerAnyRoomPotAmountListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyRoomPotAmountListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyRoomPotAmountListener = matcher;
            }

            return _matcherPokerAnyRoomPotAmountListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnySlotListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnySlotListener;

    /// <summary>
    /// Matches entities carrying PokerAnySlotListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnySlotListener {
        get {
            if (_matcherPokerAnySlotListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnySlotListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnySlotListener = matcher;
            }

            return _matcherPokerAnySlotListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyStartCountDownListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyStartCountDownListener;

    /// <summary>
    /// Matches entities carrying PokerAnyStartCountDownListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyStartCountDownListener {
        get {
            if (_matcherPokerAnyStartCountDownListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyStartCountDownListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyStartCountDownListener = matcher;
            }

            return _matcherPokerAnyStartCountDownListener;
        }
    }

    /// <summary>
    /// Cache for the PokerAnyTimeListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerAnyTimeListener;

    /// <summary>
    /// Matches entities carrying PokerAnyTimeListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerAnyTimeListener {
        get {
            if (_matcherPokerAnyTimeListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerAnyTimeListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerAnyTimeListener = matcher;
            }

            return _matcherPokerAnyTimeListener;
        }
    }

    /// <summary>
    /// Cache for the PokerConfigs matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerConfigs;

    /// <summary>
    /// Matches entities holding PokerConfigs.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerConfigs {
        get {
            if (_matcherPokerConfigs == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerConfigs);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerConfigs = matcher;
            }

            return _matcherPokerConfigs;
        }
    }

    /// <summary>
    /// Cache for the PokerPlayerCardsListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerPlayerCardsListener;

    /// <summary>
    /// Matches entities carrying PokerPlayerCardsListener, independent of whether they also hold
    /// PlayerCards.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerPlayerCardsListener {
        get {
            if (_matcherPokerPlayerCardsListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerPlayerCardsListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerPlayerCardsListener = matcher;
            }

            return _matcherPokerPlayerCardsListener;
        }
    }

    /// <summary>
    /// Cache for the PokerPlayerChipsListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerPlayerChipsListener;

    /// <summary>
    /// Matches entities carrying PokerPlayerChipsListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerPlayerChipsListener {
        get {
            if (_matcherPokerPlayerChipsListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerPlayerChipsListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerPlayerChipsListener = matcher;
            }

            return _matcherPokerPlayerChipsListener;
        }
    }

    /// <summary>
    /// Cache for the PokerPlayerLastActionListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerPlayerLastActionListener;

    /// <summary>
    /// Matches entities carrying PokerPlayerLastActionListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerPlayerLastActionListener {
        get {
            if (_matcherPokerPlayerLastActionListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerPlayerLastActionListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerPlayerLastActionListener = matcher;
            }

            return _matcherPokerPlayerLastActionListener;
        }
    }

    /// <summary>
    /// Cache for the PokerPlayerNameListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerPlayerNameListener;

    /// <summary>
    /// Matches entities carrying PokerPlayerNameListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerPlayerNameListener {
        get {
            if (_matcherPokerPlayerNameListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerPlayerNameListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerPlayerNameListener = matcher;
            }

            return _matcherPokerPlayerNameListener;
        }
    }

    /// <summary>
    /// Cache for the PokerPlayerPackListener matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherPokerPlayerPackListener;

    /// <summary>
    /// Matches entities carrying PokerPlayerPackListener.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> PokerPlayerPackListener {
        get {
            if (_matcherPokerPlayerPackListener == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.PokerPlayerPackListener);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherPokerPlayerPackListener = matcher;
            }

            return _matcherPokerPlayerPackListener;
        }
    }

    /// <summary>
    /// Cache for the Refs matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherRefs;

    /// <summary>
    /// Matches entities holding Refs.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Refs {
        get {
            if (_matcherRefs == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Refs);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherRefs = matcher;
            }

            return _matcherRefs;
        }
    }

    /// <summary>
    /// Cache for the ResetGame matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherResetGame;

    /// <summary>
    /// Matches entities holding ResetGame.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> ResetGame {
        get {
            if (_matcherResetGame == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.ResetGame);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherResetGame = matcher;
            }

            return _matcherResetGame;
        }
    }

    /// <summary>
    /// Cache for the ResultDeclareCommand matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherResultDeclareCommand;

    /// <summary>
    /// Matches entities holding ResultDeclareCommand.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> ResultDeclareCommand {
        get {
            if (_matcherResultDeclareCommand == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.ResultDeclareCommand);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherResultDeclareCommand = matcher;
            }

            return _matcherResultDeclareCommand;
        }
    }

    /// <summary>
    /// Cache for the Room matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherRoom;

    /// <summary>
    /// Matches entities holding Room. It does not require RoomPotAmount or RoomVariable; each of
    /// those has its own matcher.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Room {
        get {
            if (_matcherRoom == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Room);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherRoom = matcher;
            }

            return _matcherRoom;
        }
    }

    /// <summary>
    /// Cache for the RoomPotAmount matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherRoomPotAmount;

    /// <summary>
    /// Presence-only match on RoomPotAmount. A pot of zero still matches.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> RoomPotAmount {
        get {
            if (_matcherRoomPotAmount == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.RoomPotAmount);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherRoomPotAmount = matcher;
            }

            return _matcherRoomPotAmount;
        }
    }

    /// <summary>
    /// Cache for the RoomVariable matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherRoomVariable;

    /// <summary>
    /// Matches entities holding RoomVariable.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> RoomVariable {
        get {
            if (_matcherRoomVariable == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.RoomVariable);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherRoomVariable = matcher;
            }

            return _matcherRoomVariable;
        }
    }

    /// <summary>
    /// Cache for the Round matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherRound;

    /// <summary>
    /// Matches entities holding Round.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Round {
        get {
            if (_matcherRound == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Round);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherRound = matcher;
            }

            return _matcherRound;
        }
    }

    /// <summary>
    /// Cache for the SelectedBet matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherSelectedBet;

    /// <summary>
    /// Matches entities holding SelectedBet.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> SelectedBet {
        get {
            if (_matcherSelectedBet == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.SelectedBet);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherSelectedBet = matcher;
            }

            return _matcherSelectedBet;
        }
    }

    /// <summary>
    /// Cache for the SidePot matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherSidePot;

    /// <summary>
    /// Matches entities holding SidePot.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> SidePot {
        get {
            if (_matcherSidePot == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.SidePot);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherSidePot = matcher;
            }

            return _matcherSidePot;
        }
    }

    /// <summary>
    /// Cache for the Slot matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherSlot;

    /// <summary>
    /// Matches entities holding Slot. This is a separate index from MySlot.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Slot {
        get {
            if (_matcherSlot == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Slot);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherSlot = matcher;
            }

            return _matcherSlot;
        }
    }

    /// <summary>
    /// Cache for the SmallBlind matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherSmallBlind;

    /// <summary>
    /// Matches entities holding SmallBlind. It is independent of BigBlind, so one entity can match
    /// both only if it holds both components.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> SmallBlind {
        get {
            if (_matcherSmallBlind == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.SmallBlind);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherSmallBlind = matcher;
            }

            return _matcherSmallBlind;
        }
    }

    /// <summary>
    /// Cache for the StartCountDown matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherStartCountDown;

    /// <summary>
    /// Matches entities holding StartCountDown.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> StartCountDown {
        get {
            if (_matcherStartCountDown == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.StartCountDown);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherStartCountDown = matcher;
            }

            return _matcherStartCountDown;
        }
    }

    /// <summary>
    /// Cache for the Time matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherTime;

    /// <summary>
    /// Matches entities holding Time. It is separate from TurnTime below.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Time {
        get {
            if (_matcherTime == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Time);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherTime = matcher;
            }

            return _matcherTime;
        }
    }

    /// <summary>
    /// Cache for the TurnTime matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherTurnTime;

    /// <summary>
    /// Matches entities holding TurnTime.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> TurnTime {
        get {
            if (_matcherTurnTime == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.TurnTime);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherTurnTime = matcher;
            }

            return _matcherTurnTime;
        }
    }

    /// <summary>
    /// Cache for the ViewIndex matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherViewIndex;

    /// <summary>
    /// Matches entities holding ViewIndex, whatever index number the component stores.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> ViewIndex {
        get {
            if (_matcherViewIndex == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.ViewIndex);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherViewIndex = matcher;
            }

            return _matcherViewIndex;
        }
    }

    /// <summary>
    /// Cache for the Winner matcher.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherWinner;

    /// <summary>
    /// Matches entities holding Winner.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> Winner {
        get {
            if (_matcherWinner == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.Winner);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherWinner = matcher;
            }

            return _matcherWinner;
        }
    }

    /// <summary>
    /// Cache for the WinningAmounts matcher, the last of the single-component caches.
    /// </summary>
    static Entitas.IMatcher<PokerEntity> _matcherWinningAmounts;

    /// <summary>
    /// Matches entities holding WinningAmounts.
    /// </summary>
    public static Entitas.IMatcher<PokerEntity> WinningAmounts {
        get {
            if (_matcherWinningAmounts == null) {
                var matcher = (Entitas.Matcher<PokerEntity>)Entitas.Matcher<PokerEntity>.AllOf(PokerComponentsLookup.WinningAmounts);
                matcher.componentNames = PokerComponentsLookup.componentNames;
                _matcherWinningAmounts = matcher;
            }

            return _matcherWinningAmounts;
        }
    }

    /// <summary>
    /// Builds a new matcher requiring every listed component index. The result is not cached, so
    /// each call allocates a fresh one. Unlike the properties above, no name table is attached
    /// here. For example, passing the Player and PlayerTurn indices from PokerComponentsLookup
    /// yields a matcher that an entity holding only Player fails.
    /// </summary>
    public static Entitas.IAllOfMatcher<PokerEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<PokerEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, such as PokerMatcher.Player and PokerMatcher.PlayerActive, into
    /// one that requires all of their components. It forwards straight to Entitas and creates a new
    /// object on every call.
    /// </summary>
    public static Entitas.IAllOfMatcher<PokerEntity> AllOf(params Entitas.IMatcher<PokerEntity>[] matchers) {
        return Entitas.Matcher<PokerEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a new matcher satisfied by any one of the listed component indices. For example, an
    /// entity holding only SmallBlind matches AnyOf with the SmallBlind and BigBlind indices.
    /// Nothing is cached or named here.
    /// </summary>
    public static Entitas.IAnyOfMatcher<PokerEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<PokerEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Forwards the matchers to Entitas to make an any-of matcher over their components. It
    /// allocates a new matcher per call, so callers that reuse the result should keep their own
    /// reference.
    /// </summary>
    public static Entitas.IAnyOfMatcher<PokerEntity> AnyOf(params Entitas.IMatcher<PokerEntity>[] matchers) {
        return Entitas.Matcher<PokerEntity>.AnyOf(matchers);
    }
}
