/// <summary>
/// Supplies one cached matcher per Tournament component, each selecting entities that hold that
/// single component, plus helpers that build combined matchers. Each property checks its static
/// field, and on the first read builds an all-of matcher over the component's index from
/// TournamentComponentsLookup, attaches the lookup's component names and stores it; every later
/// read returns that stored instance. The context's single-entity accessors pass PlayerSelf, Refs
/// and Room to GetGroup, so these matchers are the keys by which those groups are requested. The
/// four helper methods forward to Entitas to combine raw indices or existing matchers.
/// </summary>
public sealed class TournamentMatcher {

    /// <summary>
    /// Each backing field starts null and stays null until its property is first read, so matchers
    /// for components nobody queries are never built.
    /// </summary>
    static Entitas.IMatcher<TournamentEntity> _matcherBootAmountSelected;
    static Entitas.IMatcher<TournamentEntity> _matcherButtonClick;
    static Entitas.IMatcher<TournamentEntity> _matcherDestroy;
    static Entitas.IMatcher<TournamentEntity> _matcherGameOver;
    static Entitas.IMatcher<TournamentEntity> _matcherGameState;
    static Entitas.IMatcher<TournamentEntity> _matcherMainWinner;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerActive;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayer;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerId;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerName;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerPlace;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerPlaceListener;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerProfilePic;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerSelf;
    static Entitas.IMatcher<TournamentEntity> _matcherPlayerVariable;
    static Entitas.IMatcher<TournamentEntity> _matcherRefs;
    static Entitas.IMatcher<TournamentEntity> _matcherResetGame;
    static Entitas.IMatcher<TournamentEntity> _matcherRoomBoot;
    static Entitas.IMatcher<TournamentEntity> _matcherRoom;
    static Entitas.IMatcher<TournamentEntity> _matcherRoomVariable;
    static Entitas.IMatcher<TournamentEntity> _matcherStartCountDown;
    static Entitas.IMatcher<TournamentEntity> _matcherTime;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentAnyGameOverListener;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentAnyGameStateListener;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentAnyResetGameListener;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentAnyRoomBootListener;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentAnyStartCountDownListener;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentAnyTimeListener;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentPlayerNameListener;
    static Entitas.IMatcher<TournamentEntity> _matcherTournamentPlayerProfilePicListener;
    static Entitas.IMatcher<TournamentEntity> _matcherWinner;

    /// <summary>
    /// Matches any entity that has BootAmountSelected, whatever other components it also carries,
    /// since an all-of matcher over one index ignores the rest.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> BootAmountSelected {
        get {
            // On the first read the field is null, so the matcher is built here once and kept for
            // the life of the program.
            if (_matcherBootAmountSelected == null) {
                // Entitas returns the matcher through its IAllOfMatcher interface; the cast back
                // to the concrete Matcher type is what allows componentNames to be set on the next
                // line.
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.BootAmountSelected);
                // Without the names the matcher would describe itself only by component indices;
                // with them its text form shows readable component names, which helps in logs and
                // exceptions.
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherBootAmountSelected = matcher;
            }

            // From the second read on, this returns the instance cached above without building
            // anything.
            return _matcherBootAmountSelected;
        }
    }

    /// <summary>
    /// Selects entities carrying ButtonClick; the body follows the same build-once-and-cache steps
    /// as BootAmountSelected, differing only in the field and lookup index it uses.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> ButtonClick {
        get {
            if (_matcherButtonClick == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.ButtonClick);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherButtonClick = matcher;
            }

            return _matcherButtonClick;
        }
    }

    /// <summary>
    /// This static property is a matcher, not an action: reading it only yields a matcher for
    /// entities with the Destroy component and removes nothing.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.Destroy);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    /// <summary>
    /// Selects entities holding GameOver; combine it with others through the AllOf or AnyOf helpers
    /// below, since each cached matcher covers exactly one index.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> GameOver {
        get {
            if (_matcherGameOver == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.GameOver);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherGameOver = matcher;
            }

            return _matcherGameOver;
        }
    }

    /// <summary>
    /// Selects entities holding GameState; TournamentAnyGameStateListener is a separate matcher
    /// over a different index, so the two select different entities unless one entity carries both.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> GameState {
        get {
            if (_matcherGameState == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.GameState);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherGameState = matcher;
            }

            return _matcherGameState;
        }
    }

    /// <summary>
    /// Matches MainWinner entities only; an entity that has Winner but not MainWinner is not
    /// selected here, and the reverse holds for the Winner matcher at the end.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> MainWinner {
        get {
            if (_matcherMainWinner == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.MainWinner);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherMainWinner = matcher;
            }

            return _matcherMainWinner;
        }
    }

    /// <summary>
    /// Matches on PlayerActive alone; AllOf(Player, PlayerActive) built with the helper below would
    /// select only entities having both components.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerActive {
        get {
            if (_matcherPlayerActive == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerActive);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerActive = matcher;
            }

            return _matcherPlayerActive;
        }
    }

    /// <summary>
    /// Selects every entity with the Player component; the other Player-prefixed matchers each test
    /// their own index, so this one does not require PlayerId, PlayerName or any other.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> Player {
        get {
            if (_matcherPlayer == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.Player);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayer = matcher;
            }

            return _matcherPlayer;
        }
    }

    /// <summary>
    /// Matches entities carrying PlayerId; the index comes from the lookup table, so this matcher
    /// follows any renumbering there.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerId {
        get {
            if (_matcherPlayerId == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerId);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerId = matcher;
            }

            return _matcherPlayerId;
        }
    }

    /// <summary>
    /// Selects PlayerName holders; an entity with a name but no TournamentPlayerNameListener
    /// component is matched here and not by that listener matcher.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerName {
        get {
            if (_matcherPlayerName == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerName);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerName = matcher;
            }

            return _matcherPlayerName;
        }
    }

    /// <summary>
    /// Matches on PlayerPlace; PlayerPlaceListener, the next property, has no Tournament prefix
    /// unlike the other listener matchers, but is built the same way.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerPlace {
        get {
            if (_matcherPlayerPlace == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerPlace);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerPlace = matcher;
            }

            return _matcherPlayerPlace;
        }
    }

    /// <summary>
    /// Selects entities that hold the PlayerPlaceListener component, using its own lookup index.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerPlaceListener {
        get {
            if (_matcherPlayerPlaceListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerPlaceListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerPlaceListener = matcher;
            }

            return _matcherPlayerPlaceListener;
        }
    }

    /// <summary>
    /// Matches PlayerProfilePic; it shares a name stem with TournamentPlayerProfilePicListener, but
    /// the two select independently.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerProfilePic {
        get {
            if (_matcherPlayerProfilePic == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerProfilePic);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerProfilePic = matcher;
            }

            return _matcherPlayerProfilePic;
        }
    }

    /// <summary>
    /// TournamentContext.playerSelfEntity and isPlayerSelf pass this matcher to GetGroup, so the
    /// context's player-self checks depend on it selecting exactly the PlayerSelf index.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerSelf {
        get {
            if (_matcherPlayerSelf == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerSelf);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerSelf = matcher;
            }

            return _matcherPlayerSelf;
        }
    }

    /// <summary>
    /// Matches entities with PlayerVariable; all callers share the one cached instance.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> PlayerVariable {
        get {
            if (_matcherPlayerVariable == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.PlayerVariable);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherPlayerVariable = matcher;
            }

            return _matcherPlayerVariable;
        }
    }

    /// <summary>
    /// Used by TournamentContext.refsEntity, which backs hasRefs, SetRefs, ReplaceRefs and
    /// RemoveRefs; those methods rely on at most one entity matching.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> Refs {
        get {
            if (_matcherRefs == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.Refs);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherRefs = matcher;
            }

            return _matcherRefs;
        }
    }

    /// <summary>
    /// Selects ResetGame holders; TournamentAnyResetGameListener is a separate matcher over another
    /// index.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> ResetGame {
        get {
            if (_matcherResetGame == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.ResetGame);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherResetGame = matcher;
            }

            return _matcherResetGame;
        }
    }

    /// <summary>
    /// Matches RoomBoot only, distinct from Room and RoomVariable; an AnyOf over all three would
    /// select an entity holding any one of them.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> RoomBoot {
        get {
            if (_matcherRoomBoot == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.RoomBoot);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherRoomBoot = matcher;
            }

            return _matcherRoomBoot;
        }
    }

    /// <summary>
    /// TournamentContext.roomEntity and isRoom request their group with this matcher, which treats
    /// any entity holding Room as the room entity.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> Room {
        get {
            if (_matcherRoom == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.Room);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherRoom = matcher;
            }

            return _matcherRoom;
        }
    }

    /// <summary>
    /// Selects entities with RoomVariable; AllOf(TournamentComponentsLookup.RoomVariable) selects
    /// the same entities, but that helper returns a new matcher on each call without component
    /// names, while this one is named and cached.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> RoomVariable {
        get {
            if (_matcherRoomVariable == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.RoomVariable);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherRoomVariable = matcher;
            }

            return _matcherRoomVariable;
        }
    }

    /// <summary>
    /// Matches StartCountDown holders; TournamentAnyStartCountDownListener covers the listener
    /// component separately.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> StartCountDown {
        get {
            if (_matcherStartCountDown == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.StartCountDown);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherStartCountDown = matcher;
            }

            return _matcherStartCountDown;
        }
    }

    /// <summary>
    /// Selects entities with the Time component; inside this class an unqualified Time refers to
    /// this matcher.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> Time {
        get {
            if (_matcherTime == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.Time);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTime = matcher;
            }

            return _matcherTime;
        }
    }

    /// <summary>
    /// Matches entities holding TournamentAnyGameOverListener; this and the following listener
    /// matchers are built the same way as the matchers above.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentAnyGameOverListener {
        get {
            if (_matcherTournamentAnyGameOverListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentAnyGameOverListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentAnyGameOverListener = matcher;
            }

            return _matcherTournamentAnyGameOverListener;
        }
    }

    /// <summary>
    /// Selects holders of TournamentAnyGameStateListener, which has its own index in the lookup.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentAnyGameStateListener {
        get {
            if (_matcherTournamentAnyGameStateListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentAnyGameStateListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentAnyGameStateListener = matcher;
            }

            return _matcherTournamentAnyGameStateListener;
        }
    }

    /// <summary>
    /// Matches entities carrying TournamentAnyResetGameListener; ResetGame holders without it are
    /// not selected.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentAnyResetGameListener {
        get {
            if (_matcherTournamentAnyResetGameListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentAnyResetGameListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentAnyResetGameListener = matcher;
            }

            return _matcherTournamentAnyResetGameListener;
        }
    }

    /// <summary>
    /// Selects holders of TournamentAnyRoomBootListener, independent of the RoomBoot matcher.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentAnyRoomBootListener {
        get {
            if (_matcherTournamentAnyRoomBootListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentAnyRoomBootListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentAnyRoomBootListener = matcher;
            }

            return _matcherTournamentAnyRoomBootListener;
        }
    }

    /// <summary>
    /// Matches entities holding TournamentAnyStartCountDownListener alone.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentAnyStartCountDownListener {
        get {
            if (_matcherTournamentAnyStartCountDownListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentAnyStartCountDownListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentAnyStartCountDownListener = matcher;
            }

            return _matcherTournamentAnyStartCountDownListener;
        }
    }

    /// <summary>
    /// Selects holders of TournamentAnyTimeListener; the Time matcher above covers the Time
    /// component itself.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentAnyTimeListener {
        get {
            if (_matcherTournamentAnyTimeListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentAnyTimeListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentAnyTimeListener = matcher;
            }

            return _matcherTournamentAnyTimeListener;
        }
    }

    /// <summary>
    /// Matches entities with TournamentPlayerNameListener; AllOf(PlayerName,
    /// TournamentPlayerNameListener) would require both.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentPlayerNameListener {
        get {
            if (_matcherTournamentPlayerNameListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentPlayerNameListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentPlayerNameListener = matcher;
            }

            return _matcherTournamentPlayerNameListener;
        }
    }

    /// <summary>
    /// Selects holders of TournamentPlayerProfilePicListener.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> TournamentPlayerProfilePicListener {
        get {
            if (_matcherTournamentPlayerProfilePicListener == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.TournamentPlayerProfilePicListener);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherTournamentPlayerProfilePicListener = matcher;
            }

            return _matcherTournamentPlayerProfilePicListener;
        }
    }

    /// <summary>
    /// Last of the cached matchers; Winner and MainWinner are separate indices, so AllOf(Winner,
    /// MainWinner) selects only entities holding both.
    /// </summary>
    public static Entitas.IMatcher<TournamentEntity> Winner {
        get {
            if (_matcherWinner == null) {
                var matcher = (Entitas.Matcher<TournamentEntity>)Entitas.Matcher<TournamentEntity>.AllOf(TournamentComponentsLookup.Winner);
                matcher.componentNames = TournamentComponentsLookup.componentNames;
                _matcherWinner = matcher;
            }

            return _matcherWinner;
        }
    }

    /// <summary>
    /// Builds a fresh all-of matcher from raw lookup indices on every call, without caching or
    /// component names; AllOf(TournamentComponentsLookup.Player,
    /// TournamentComponentsLookup.PlayerName) selects entities having both.
    /// </summary>
    public static Entitas.IAllOfMatcher<TournamentEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<TournamentEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers into one all-of matcher over their merged component indices, so
    /// AllOf(Player, PlayerActive) requires both components.
    /// </summary>
    public static Entitas.IAllOfMatcher<TournamentEntity> AllOf(params Entitas.IMatcher<TournamentEntity>[] matchers) {
        return Entitas.Matcher<TournamentEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a new any-of matcher from indices on each call; an entity qualifies when it has at
    /// least one listed component.
    /// </summary>
    public static Entitas.IAnyOfMatcher<TournamentEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<TournamentEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Merges the indices of the given matchers into an any-of matcher; AnyOf(Winner, MainWinner)
    /// selects entities holding either one.
    /// </summary>
    public static Entitas.IAnyOfMatcher<TournamentEntity> AnyOf(params Entitas.IMatcher<TournamentEntity>[] matchers) {
        return Entitas.Matcher<TournamentEntity>.AnyOf(matchers);
    }
}
