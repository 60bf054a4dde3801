/*
 * Gives the tournament entity typed access to its components through the Entitas base Entity.
 * Value components get a getter, a has-check and Add, Replace and Remove methods. Flag components
 * get a single bool property, and listener-list components also get helpers that add or remove one
 * listener at a time. Every write takes an instance from the entity's per-slot component pool,
 * through CreateComponent or GetComponentPool, sets its fields and hands it to AddComponent,
 * ReplaceComponent or RemoveComponent, which raise the entity's change events. Add expects the
 * slot to be empty and Remove expects it to be filled, while Replace works either way, so callers
 * pick by checking the matching has-property first.
 */
using Entitas;

/// <summary>
/// Entity type for the tournament context. Each component sits in a fixed slot of the entity's
/// component array, named by its TournamentComponentsLookup constant in every member below.
/// </summary>
public sealed class TournamentEntity : Entitas.Entity, IBootAmountSelectedEntity, IButtonClickEntity, IDestroyEntity, IGameOverEntity, IGameStateEntity, IPlayerActiveEntity, IPlayerEntity, IPlayerIdEntity, IPlayerNameEntity, IPlayerProfilePicEntity, IPlayerSelfEntity, IPlayerVariableEntity, IResetGameEntity, IRoomBootEntity, IRoomEntity, IRoomVariableEntity, IStartCountDownEntity, ITimeEntity, IWinnerEntity {

    /// <summary>
    /// The getter only casts whatever sits in the slot and does no presence check of its own, so
    /// test hasBootAmountSelected before reading value.
    /// </summary>
    public BootAmountSelectedComponent bootAmountSelected { get { return (BootAmountSelectedComponent)GetComponent(TournamentComponentsLookup.BootAmountSelected); } }
    public bool hasBootAmountSelected { get { return HasComponent(TournamentComponentsLookup.BootAmountSelected); } }

    /// <summary>
    /// AddComponent in the base entity refuses a slot that is already filled, so call this only
    /// when hasBootAmountSelected is false and use ReplaceBootAmountSelected otherwise.
    /// </summary>
    public void AddBootAmountSelected(float newValue) {
        var index = TournamentComponentsLookup.BootAmountSelected;
        // CreateComponent pops a spare instance of this slot's type from the entity's pool when
        // one is there and builds a new one only when the pool is empty. A reused instance still
        // carries the value of its last use until the next line overwrites it.
        var component = (BootAmountSelectedComponent)CreateComponent(index, typeof(BootAmountSelectedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds the component when the slot is empty and swaps it in when filled, so it suits
    /// updates where the current state is unknown. A new instance is filled each time rather than
    /// editing the stored one, so the replace event receives the old and new components as separate
    /// objects.
    /// </summary>
    public void ReplaceBootAmountSelected(float newValue) {
        var index = TournamentComponentsLookup.BootAmountSelected;
        var component = (BootAmountSelectedComponent)CreateComponent(index, typeof(BootAmountSelectedComponent));
        component.value = newValue;
        // The base entity returns the previous component to this slot's pool here, so code that
        // kept a reference to the old component may later see it reused with another value.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The component must be present; the base entity treats removing an empty slot as an error
    /// rather than a no-op.
    /// </summary>
    public void RemoveBootAmountSelected() {
        RemoveComponent(TournamentComponentsLookup.BootAmountSelected);
    }

    /// <summary>
    /// Holds the clicked control as a System.Enum, so readers must cast value back to the concrete
    /// enum type they expect.
    /// </summary>
    public ButtonClickComponent buttonClick { get { return (ButtonClickComponent)GetComponent(TournamentComponentsLookup.ButtonClick); } }
    public bool hasButtonClick { get { return HasComponent(TournamentComponentsLookup.ButtonClick); } }

    /// <summary>
    /// Any enum value is accepted and stored boxed as System.Enum. Nothing here limits which enum
    /// type arrives, so two different enum types can pass through the same slot.
    /// </summary>
    public void AddButtonClick(System.Enum newValue) {
        var index = TournamentComponentsLookup.ButtonClick;
        var component = (ButtonClickComponent)CreateComponent(index, typeof(ButtonClickComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same enum value as before still puts a new component in the slot and
    /// raises the replace event, so each repeated click of one button is seen as a change.
    /// </summary>
    public void ReplaceButtonClick(System.Enum newValue) {
        var index = TournamentComponentsLookup.ButtonClick;
        var component = (ButtonClickComponent)CreateComponent(index, typeof(ButtonClickComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the click; this fails if no click is stored, so check hasButtonClick first when the
    /// state is unknown.
    /// </summary>
    public void RemoveButtonClick() {
        RemoveComponent(TournamentComponentsLookup.ButtonClick);
    }

    /// <summary>
    /// One instance shared by every TournamentEntity, used only when this slot's pool is empty. The
    /// property below never writes to it, so the same object can sit on many entities at once.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    /// <summary>
    /// True means the Destroy component is present. The setter compares with the current state
    /// first, so setting true twice, or false on an entity without the flag, does nothing instead
    /// of failing inside AddComponent or RemoveComponent.
    /// </summary>
    public bool isDestroy {
        get { return HasComponent(TournamentComponentsLookup.Destroy); }
        set {
            if (value != isDestroy) {
                var index = TournamentComponentsLookup.Destroy;
                if (value) {
                    // The base entity puts removed components back into this pool, so a flag that
                    // was set and cleared before gets an instance back from here rather than the
                    // static one.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    // Reached only when the flag is present, because of the comparison above, so
                    // RemoveComponent's demand for a filled slot is always met.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the GameOver flag, with the same sharing rules as
    /// destroyComponent.
    /// </summary>
    static readonly GameOverComponent gameOverComponent = new GameOverComponent();

    /// <summary>
    /// Example: isGameOver = true on an entity without the flag takes an instance from the pool, or
    /// gameOverComponent if the pool is empty, and adds it. A second isGameOver = true sees the
    /// flag already set and returns without touching the entity.
    /// </summary>
    public bool isGameOver {
        get { return HasComponent(TournamentComponentsLookup.GameOver); }
        set {
            if (value != isGameOver) {
                var index = TournamentComponentsLookup.GameOver;
                // Only the change from false to true adds; the opposite change goes to the else
                // branch and removes.
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameOverComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Game state is kept as a plain string, so readers compare text. Nothing here checks the
    /// value, and null or empty strings are stored as given.
    /// </summary>
    public GameStateComponent gameState { get { return (GameStateComponent)GetComponent(TournamentComponentsLookup.GameState); } }
    public bool hasGameState { get { return HasComponent(TournamentComponentsLookup.GameState); } }

    /// <summary>
    /// Use for the first state an entity receives; once a state is present, every change must go
    /// through ReplaceGameState.
    /// </summary>
    public void AddGameState(string newValue) {
        var index = TournamentComponentsLookup.GameState;
        var component = (GameStateComponent)CreateComponent(index, typeof(GameStateComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call raises the replace event even when the new string equals the stored one, so
    /// setting the same state twice still counts as a change.
    /// </summary>
    public void ReplaceGameState(string newValue) {
        var index = TournamentComponentsLookup.GameState;
        var component = (GameStateComponent)CreateComponent(index, typeof(GameStateComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After this, hasGameState is false and reading gameState is not valid until a state is added
    /// again.
    /// </summary>
    public void RemoveGameState() {
        RemoveComponent(TournamentComponentsLookup.GameState);
    }


    /// <summary>
    /// Fallback instance for the MainWinner flag, whose component type lives in the Tournament
    /// namespace rather than at the top level like the other flags.
    /// </summary>
    static readonly Tournament.MainWinnerComponent mainWinnerComponent = new Tournament.MainWinnerComponent();

    /// <summary>
    /// Same toggle rules as the other flags: no change when the value matches, add on true, remove
    /// on false. An entity can hold this flag and isWinner independently, since each uses its own
    /// slot.
    /// </summary>
    public bool isMainWinner {
        get { return HasComponent(TournamentComponentsLookup.MainWinner); }
        set {
            if (value != isMainWinner) {
                var index = TournamentComponentsLookup.MainWinner;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : mainWinnerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Fallback instance for the PlayerActive flag, used only when its pool is empty.
    /// </summary>
    static readonly PlayerActiveComponent playerActiveComponent = new PlayerActiveComponent();

    /// <summary>
    /// Example: an entity with isPlayerActive already true that is set to true again takes no
    /// action and raises no event; setting it to false removes the component and raises the removal
    /// event once.
    /// </summary>
    public bool isPlayerActive {
        get { return HasComponent(TournamentComponentsLookup.PlayerActive); }
        set {
            if (value != isPlayerActive) {
                var index = TournamentComponentsLookup.PlayerActive;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerActiveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Fallback instance for the Player flag.
    /// </summary>
    static readonly PlayerComponent playerComponent = new PlayerComponent();

    /// <summary>
    /// Marks the entity as a player. Because the setter checks the current state, code can assign
    /// true on every update without checking first.
    /// </summary>
    public bool isPlayer {
        get { return HasComponent(TournamentComponentsLookup.Player); }
        set {
            if (value != isPlayer) {
                var index = TournamentComponentsLookup.Player;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Player id data sits in a field named Value, with a capital V, unlike most components here.
    /// </summary>
    public PlayerIdComponent playerId { get { return (PlayerIdComponent)GetComponent(TournamentComponentsLookup.PlayerId); } }
    public bool hasPlayerId { get { return HasComponent(TournamentComponentsLookup.PlayerId); } }

    /// <summary>
    /// Fails if a player id is already present, so call hasPlayerId first or use ReplacePlayerId
    /// when updating.
    /// </summary>
    public void AddPlayerId(string newValue) {
        var index = TournamentComponentsLookup.PlayerId;
        var component = (PlayerIdComponent)CreateComponent(index, typeof(PlayerIdComponent));
        // The id string is stored as given; empty or null ids are not rejected here.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not an id is already present; when one is, the old component goes back to
    /// this slot's pool.
    /// </summary>
    public void ReplacePlayerId(string newValue) {
        var index = TournamentComponentsLookup.PlayerId;
        var component = (PlayerIdComponent)CreateComponent(index, typeof(PlayerIdComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerId() {
        RemoveComponent(TournamentComponentsLookup.PlayerId);
    }

    /// <summary>
    /// Check hasPlayerName first, since the getter itself does not.
    /// </summary>
    public PlayerNameComponent playerName { get { return (PlayerNameComponent)GetComponent(TournamentComponentsLookup.PlayerName); } }
    public bool hasPlayerName { get { return HasComponent(TournamentComponentsLookup.PlayerName); } }

    /// <summary>
    /// Requires an empty slot; a second add for the same entity fails in the base entity.
    /// </summary>
    public void AddPlayerName(string newValue) {
        var index = TournamentComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call raises the replace event, which is how a name change reaches anything watching
    /// this slot.
    /// </summary>
    public void ReplacePlayerName(string newValue) {
        var index = TournamentComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerName() {
        RemoveComponent(TournamentComponentsLookup.PlayerName);
    }

    /// <summary>
    /// The place is a plain int with no range check, so zero, negative or repeated places are
    /// stored as given.
    /// </summary>
    public PlayerPlaceComponent playerPlace { get { return (PlayerPlaceComponent)GetComponent(TournamentComponentsLookup.PlayerPlace); } }
    public bool hasPlayerPlace { get { return HasComponent(TournamentComponentsLookup.PlayerPlace); } }

    /// <summary>
    /// Example: AddPlayerPlace(1) on an entity without a place fills the slot with value 1; calling
    /// it again with 2 fails, while ReplacePlayerPlace(2) would swap the value.
    /// </summary>
    public void AddPlayerPlace(int newValue) {
        var index = TournamentComponentsLookup.PlayerPlace;
        var component = (PlayerPlaceComponent)CreateComponent(index, typeof(PlayerPlaceComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerPlace(int newValue) {
        var index = TournamentComponentsLookup.PlayerPlace;
        var component = (PlayerPlaceComponent)CreateComponent(index, typeof(PlayerPlaceComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerPlace() {
        RemoveComponent(TournamentComponentsLookup.PlayerPlace);
    }

    /// <summary>
    /// Holds the list of place listeners attached to this entity.
    /// </summary>
    public PlayerPlaceListenerComponent playerPlaceListener { get { return (PlayerPlaceListenerComponent)GetComponent(TournamentComponentsLookup.PlayerPlaceListener); } }
    public bool hasPlayerPlaceListener { get { return HasComponent(TournamentComponentsLookup.PlayerPlaceListener); } }

    /// <summary>
    /// Stores the given list itself, not a copy, so later edits to that list by the caller change
    /// what the component holds.
    /// </summary>
    public void AddPlayerPlaceListener(System.Collections.Generic.List<IPlayerPlaceListener> newValue) {
        var index = TournamentComponentsLookup.PlayerPlaceListener;
        var component = (PlayerPlaceListenerComponent)CreateComponent(index, typeof(PlayerPlaceListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Also keeps the passed list by reference; the single-listener helpers below depend on this to
    /// keep one list alive across replacements.
    /// </summary>
    public void ReplacePlayerPlaceListener(System.Collections.Generic.List<IPlayerPlaceListener> newValue) {
        var index = TournamentComponentsLookup.PlayerPlaceListener;
        var component = (PlayerPlaceListenerComponent)CreateComponent(index, typeof(PlayerPlaceListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerPlaceListener() {
        RemoveComponent(TournamentComponentsLookup.PlayerPlaceListener);
    }

    /// <summary>
    /// Reuses the list already on the entity when there is one, appends the listener and then
    /// replaces the component with that same list, so the replace event fires even though the list
    /// object has not changed. Example: with [a] present, adding b gives [a, b]; with no component,
    /// a new one-item list is made and Replace adds it. Nothing checks for duplicates, so adding a
    /// twice keeps two entries.
    /// </summary>
    public void AddPlayerPlaceListener(IPlayerPlaceListener value) {
        var list = hasPlayerPlaceListener ? playerPlaceListener.value : new System.Collections.Generic.List<IPlayerPlaceListener>();
        list.Add(value);
        ReplacePlayerPlaceListener(list);
    }

    /// <summary>
    /// Reads the current list without testing hasPlayerPlaceListener, so the component must already
    /// be present. Example: from [a, b], removing a leaves [b] and replaces the component; removing
    /// b next leaves an empty list and, with the default flag, removes the component.
    /// </summary>
    public void RemovePlayerPlaceListener(IPlayerPlaceListener value, bool removeComponentWhenEmpty = true) {
        var list = playerPlaceListener.value;
        // List.Remove drops only the first match and does nothing when the listener is absent; the
        // component is still replaced afterward.
        list.Remove(value);
        // With removeComponentWhenEmpty false, an empty list stays on the entity and
        // hasPlayerPlaceListener stays true.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemovePlayerPlaceListener();
        } else {
            ReplacePlayerPlaceListener(list);
        }
    }

    /// <summary>
    /// Profile picture data lives in a capital-V Value string field; its content is stored as given
    /// and not checked here.
    /// </summary>
    public PlayerProfilePicComponent playerProfilePic { get { return (PlayerProfilePicComponent)GetComponent(TournamentComponentsLookup.PlayerProfilePic); } }
    public bool hasPlayerProfilePic { get { return HasComponent(TournamentComponentsLookup.PlayerProfilePic); } }

    /// <summary>
    /// Needs an empty slot; updating an existing picture must use ReplacePlayerProfilePic.
    /// </summary>
    public void AddPlayerProfilePic(string newValue) {
        var index = TournamentComponentsLookup.PlayerProfilePic;
        var component = (PlayerProfilePicComponent)CreateComponent(index, typeof(PlayerProfilePicComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds as needed and raises the matching event either way.
    /// </summary>
    public void ReplacePlayerProfilePic(string newValue) {
        var index = TournamentComponentsLookup.PlayerProfilePic;
        var component = (PlayerProfilePicComponent)CreateComponent(index, typeof(PlayerProfilePicComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerProfilePic() {
        RemoveComponent(TournamentComponentsLookup.PlayerProfilePic);
    }

    /// <summary>
    /// Fallback instance for the PlayerSelf flag, shared across entities like the other flag
    /// instances.
    /// </summary>
    static readonly PlayerSelfComponent playerSelfComponent = new PlayerSelfComponent();

    /// <summary>
    /// Toggle rules match the other flags. Nothing here stops several entities from holding this
    /// flag at the same time; any limit to one must be kept by the callers.
    /// </summary>
    public bool isPlayerSelf {
        get { return HasComponent(TournamentComponentsLookup.PlayerSelf); }
        set {
            if (value != isPlayerSelf) {
                var index = TournamentComponentsLookup.PlayerSelf;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerSelfComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Pairs a user id string with a Sfs2X UserVariable, so both parts are always read from the
    /// same component.
    /// </summary>
    public PlayerVariableComponent playerVariable { get { return (PlayerVariableComponent)GetComponent(TournamentComponentsLookup.PlayerVariable); } }
    public bool hasPlayerVariable { get { return HasComponent(TournamentComponentsLookup.PlayerVariable); } }

    /// <summary>
    /// Both fields are set before AddComponent runs, so anything reacting to the add sees the user
    /// id and the variable together, never one without the other.
    /// </summary>
    public void AddPlayerVariable(string newUserId, Sfs2X.Entities.Variables.UserVariable newValue) {
        var index = TournamentComponentsLookup.PlayerVariable;
        var component = (PlayerVariableComponent)CreateComponent(index, typeof(PlayerVariableComponent));
        component.userId = newUserId;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Takes both parts again; there is no way here to update only the variable and keep the old
    /// user id, so callers must pass the current id as well.
    /// </summary>
    public void ReplacePlayerVariable(string newUserId, Sfs2X.Entities.Variables.UserVariable newValue) {
        var index = TournamentComponentsLookup.PlayerVariable;
        var component = (PlayerVariableComponent)CreateComponent(index, typeof(PlayerVariableComponent));
        component.userId = newUserId;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerVariable() {
        RemoveComponent(TournamentComponentsLookup.PlayerVariable);
    }

    /// <summary>
    /// Refs data sits in a capital-V Value field and holds a Tournament.Refs object by reference.
    /// </summary>
    public Tournament.RefsComponent refs { get { return (Tournament.RefsComponent)GetComponent(TournamentComponentsLookup.Refs); } }
    public bool hasRefs { get { return HasComponent(TournamentComponentsLookup.Refs); } }

    /// <summary>
    /// Requires an empty slot; the Refs object is stored as passed, and later changes to it are
    /// seen through this component.
    /// </summary>
    public void AddRefs(Tournament.Refs newValue) {
        var index = TournamentComponentsLookup.Refs;
        var component = (Tournament.RefsComponent)CreateComponent(index, typeof(Tournament.RefsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping in a different Refs object raises the replace event; changing fields inside the
    /// stored object does not.
    /// </summary>
    public void ReplaceRefs(Tournament.Refs newValue) {
        var index = TournamentComponentsLookup.Refs;
        var component = (Tournament.RefsComponent)CreateComponent(index, typeof(Tournament.RefsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRefs() {
        RemoveComponent(TournamentComponentsLookup.Refs);
    }
    /// <summary>
    /// Fallback instance for the ResetGame flag.
    /// </summary>
    static readonly ResetGameComponent resetGameComponent = new ResetGameComponent();

    /// <summary>
    /// Same toggle rules as the other flags. A reset request that is never cleared stays set, and a
    /// second set to true raises no new event.
    /// </summary>
    public bool isResetGame {
        get { return HasComponent(TournamentComponentsLookup.ResetGame); }
        set {
            if (value != isResetGame) {
                var index = TournamentComponentsLookup.ResetGame;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : resetGameComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Boot amount for a room, stored as a float with no range or sign check.
    /// </summary>
    public RoomBootComponent roomBoot { get { return (RoomBootComponent)GetComponent(TournamentComponentsLookup.RoomBoot); } }
    public bool hasRoomBoot { get { return HasComponent(TournamentComponentsLookup.RoomBoot); } }

    /// <summary>
    /// Fails if a boot amount is already present; use ReplaceRoomBoot to change it.
    /// </summary>
    public void AddRoomBoot(float newValue) {
        var index = TournamentComponentsLookup.RoomBoot;
        var component = (RoomBootComponent)CreateComponent(index, typeof(RoomBootComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: with roomBoot.value at 10, ReplaceRoomBoot(20) puts a component holding 20 in the
    /// slot and returns the one holding 10 to the pool.
    /// </summary>
    public void ReplaceRoomBoot(float newValue) {
        var index = TournamentComponentsLookup.RoomBoot;
        var component = (RoomBootComponent)CreateComponent(index, typeof(RoomBootComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRoomBoot() {
        RemoveComponent(TournamentComponentsLookup.RoomBoot);
    }

    /// <summary>
    /// Fallback instance for the Room flag.
    /// </summary>
    static readonly RoomComponent roomComponent = new RoomComponent();

    /// <summary>
    /// Marks the entity as a room; assigning the current value again is a no-op.
    /// </summary>
    public bool isRoom {
        get { return HasComponent(TournamentComponentsLookup.Room); }
        set {
            if (value != isRoom) {
                var index = TournamentComponentsLookup.Room;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : roomComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a single Sfs2X RoomVariable; each entity can hold only one in this slot.
    /// </summary>
    public RoomVariableComponent roomVariable { get { return (RoomVariableComponent)GetComponent(TournamentComponentsLookup.RoomVariable); } }
    public bool hasRoomVariable { get { return HasComponent(TournamentComponentsLookup.RoomVariable); } }

    /// <summary>
    /// Requires an empty slot; a second variable for the same entity must go through
    /// ReplaceRoomVariable.
    /// </summary>
    public void AddRoomVariable(Sfs2X.Entities.Variables.RoomVariable newValue) {
        var index = TournamentComponentsLookup.RoomVariable;
        var component = (RoomVariableComponent)CreateComponent(index, typeof(RoomVariableComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works on an empty or filled slot and always raises an add or replace event, even when the
    /// same RoomVariable object is passed again.
    /// </summary>
    public void ReplaceRoomVariable(Sfs2X.Entities.Variables.RoomVariable newValue) {
        var index = TournamentComponentsLookup.RoomVariable;
        var component = (RoomVariableComponent)CreateComponent(index, typeof(RoomVariableComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRoomVariable() {
        RemoveComponent(TournamentComponentsLookup.RoomVariable);
    }

    /// <summary>
    /// Countdown start value as an int; nothing here checks that it is positive.
    /// </summary>
    public StartCountDownComponent startCountDown { get { return (StartCountDownComponent)GetComponent(TournamentComponentsLookup.StartCountDown); } }
    public bool hasStartCountDown { get { return HasComponent(TournamentComponentsLookup.StartCountDown); } }

    /// <summary>
    /// Fails if a countdown is already present, so restart an existing one with
    /// ReplaceStartCountDown.
    /// </summary>
    public void AddStartCountDown(int newValue) {
        var index = TournamentComponentsLookup.StartCountDown;
        var component = (StartCountDownComponent)CreateComponent(index, typeof(StartCountDownComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call raises the replace event, even when the number is unchanged.
    /// </summary>
    public void ReplaceStartCountDown(int newValue) {
        var index = TournamentComponentsLookup.StartCountDown;
        var component = (StartCountDownComponent)CreateComponent(index, typeof(StartCountDownComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveStartCountDown() {
        RemoveComponent(TournamentComponentsLookup.StartCountDown);
    }

    /// <summary>
    /// Time kept as an int with no range check.
    /// </summary>
    public TimeComponent time { get { return (TimeComponent)GetComponent(TournamentComponentsLookup.Time); } }
    public bool hasTime { get { return HasComponent(TournamentComponentsLookup.Time); } }

    /// <summary>
    /// Requires an empty slot; later time updates must use ReplaceTime.
    /// </summary>
    public void AddTime(int newValue) {
        var index = TournamentComponentsLookup.Time;
        var component = (TimeComponent)CreateComponent(index, typeof(TimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: ticking from 5 to 4 calls ReplaceTime(4), which swaps in a component holding 4 and
    /// returns the one holding 5 to the pool.
    /// </summary>
    public void ReplaceTime(int newValue) {
        var index = TournamentComponentsLookup.Time;
        var component = (TimeComponent)CreateComponent(index, typeof(TimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTime() {
        RemoveComponent(TournamentComponentsLookup.Time);
    }

    /// <summary>
    /// Holds the list of game-over listeners attached to this entity.
    /// </summary>
    public TournamentAnyGameOverListenerComponent tournamentAnyGameOverListener { get { return (TournamentAnyGameOverListenerComponent)GetComponent(TournamentComponentsLookup.TournamentAnyGameOverListener); } }
    public bool hasTournamentAnyGameOverListener { get { return HasComponent(TournamentComponentsLookup.TournamentAnyGameOverListener); } }

    public void AddTournamentAnyGameOverListener(System.Collections.Generic.List<ITournamentAnyGameOverListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyGameOverListener;
        var component = (TournamentAnyGameOverListenerComponent)CreateComponent(index, typeof(TournamentAnyGameOverListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentAnyGameOverListener(System.Collections.Generic.List<ITournamentAnyGameOverListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyGameOverListener;
        var component = (TournamentAnyGameOverListenerComponent)CreateComponent(index, typeof(TournamentAnyGameOverListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentAnyGameOverListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentAnyGameOverListener);
    }

    /// <summary>
    /// Same reuse of the existing list as AddPlayerPlaceListener. Example: with no component
    /// present, adding listener x makes [x] and Replace adds the component, so
    /// hasTournamentAnyGameOverListener becomes true.
    /// </summary>
    public void AddTournamentAnyGameOverListener(ITournamentAnyGameOverListener value) {
        var list = hasTournamentAnyGameOverListener ? tournamentAnyGameOverListener.value : new System.Collections.Generic.List<ITournamentAnyGameOverListener>();
        list.Add(value);
        ReplaceTournamentAnyGameOverListener(list);
    }

    /// <summary>
    /// The component must be present before calling. Removing a listener that was never added still
    /// replaces the component with the unchanged list.
    /// </summary>
    public void RemoveTournamentAnyGameOverListener(ITournamentAnyGameOverListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentAnyGameOverListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentAnyGameOverListener();
        } else {
            ReplaceTournamentAnyGameOverListener(list);
        }
    }

    /// <summary>
    /// Holds the list of game-state listeners attached to this entity.
    /// </summary>
    public TournamentAnyGameStateListenerComponent tournamentAnyGameStateListener { get { return (TournamentAnyGameStateListenerComponent)GetComponent(TournamentComponentsLookup.TournamentAnyGameStateListener); } }
    public bool hasTournamentAnyGameStateListener { get { return HasComponent(TournamentComponentsLookup.TournamentAnyGameStateListener); } }

    public void AddTournamentAnyGameStateListener(System.Collections.Generic.List<ITournamentAnyGameStateListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyGameStateListener;
        var component = (TournamentAnyGameStateListenerComponent)CreateComponent(index, typeof(TournamentAnyGameStateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentAnyGameStateListener(System.Collections.Generic.List<ITournamentAnyGameStateListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyGameStateListener;
        var component = (TournamentAnyGameStateListenerComponent)CreateComponent(index, typeof(TournamentAnyGameStateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentAnyGameStateListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentAnyGameStateListener);
    }

    /// <summary>
    /// Appends to the list already on the entity, or to a new one, then replaces; the same listener
    /// added twice appears twice.
    /// </summary>
    public void AddTournamentAnyGameStateListener(ITournamentAnyGameStateListener value) {
        var list = hasTournamentAnyGameStateListener ? tournamentAnyGameStateListener.value : new System.Collections.Generic.List<ITournamentAnyGameStateListener>();
        list.Add(value);
        ReplaceTournamentAnyGameStateListener(list);
    }

    /// <summary>
    /// Example: from [p, p], removing p leaves [p], since List.Remove takes only the first match,
    /// so p stays registered until removed again.
    /// </summary>
    public void RemoveTournamentAnyGameStateListener(ITournamentAnyGameStateListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentAnyGameStateListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentAnyGameStateListener();
        } else {
            ReplaceTournamentAnyGameStateListener(list);
        }
    }

    /// <summary>
    /// Holds the list of reset-game listeners attached to this entity.
    /// </summary>
    public TournamentAnyResetGameListenerComponent tournamentAnyResetGameListener { get { return (TournamentAnyResetGameListenerComponent)GetComponent(TournamentComponentsLookup.TournamentAnyResetGameListener); } }
    public bool hasTournamentAnyResetGameListener { get { return HasComponent(TournamentComponentsLookup.TournamentAnyResetGameListener); } }

    public void AddTournamentAnyResetGameListener(System.Collections.Generic.List<ITournamentAnyResetGameListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyResetGameListener;
        var component = (TournamentAnyResetGameListenerComponent)CreateComponent(index, typeof(TournamentAnyResetGameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentAnyResetGameListener(System.Collections.Generic.List<ITournamentAnyResetGameListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyResetGameListener;
        var component = (TournamentAnyResetGameListenerComponent)CreateComponent(index, typeof(TournamentAnyResetGameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentAnyResetGameListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentAnyResetGameListener);
    }

    /// <summary>
    /// Reuses the stored list, so earlier references to that list also see the new listener.
    /// </summary>
    public void AddTournamentAnyResetGameListener(ITournamentAnyResetGameListener value) {
        var list = hasTournamentAnyResetGameListener ? tournamentAnyResetGameListener.value : new System.Collections.Generic.List<ITournamentAnyResetGameListener>();
        list.Add(value);
        ReplaceTournamentAnyResetGameListener(list);
    }

    /// <summary>
    /// Passing removeComponentWhenEmpty as false keeps an empty list in place, so a later add
    /// appends to it instead of creating a new list.
    /// </summary>
    public void RemoveTournamentAnyResetGameListener(ITournamentAnyResetGameListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentAnyResetGameListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentAnyResetGameListener();
        } else {
            ReplaceTournamentAnyResetGameListener(list);
        }
    }

    /// <summary>
    /// Holds the list of room-boot listeners attached to this entity.
    /// </summary>
    public TournamentAnyRoomBootListenerComponent tournamentAnyRoomBootListener { get { return (TournamentAnyRoomBootListenerComponent)GetComponent(TournamentComponentsLookup.TournamentAnyRoomBootListener); } }
    public bool hasTournamentAnyRoomBootListener { get { return HasComponent(TournamentComponentsLookup.TournamentAnyRoomBootListener); } }

    public void AddTournamentAnyRoomBootListener(System.Collections.Generic.List<ITournamentAnyRoomBootListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyRoomBootListener;
        var component = (TournamentAnyRoomBootListenerComponent)CreateComponent(index, typeof(TournamentAnyRoomBootListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentAnyRoomBootListener(System.Collections.Generic.List<ITournamentAnyRoomBootListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyRoomBootListener;
        var component = (TournamentAnyRoomBootListenerComponent)CreateComponent(index, typeof(TournamentAnyRoomBootListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentAnyRoomBootListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentAnyRoomBootListener);
    }

    /// <summary>
    /// Adds one listener and replaces the component with the same list object, raising the replace
    /// event.
    /// </summary>
    public void AddTournamentAnyRoomBootListener(ITournamentAnyRoomBootListener value) {
        var list = hasTournamentAnyRoomBootListener ? tournamentAnyRoomBootListener.value : new System.Collections.Generic.List<ITournamentAnyRoomBootListener>();
        list.Add(value);
        ReplaceTournamentAnyRoomBootListener(list);
    }

    /// <summary>
    /// Reads the list through the getter without a has-check, so call this only while
    /// hasTournamentAnyRoomBootListener is true.
    /// </summary>
    public void RemoveTournamentAnyRoomBootListener(ITournamentAnyRoomBootListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentAnyRoomBootListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentAnyRoomBootListener();
        } else {
            ReplaceTournamentAnyRoomBootListener(list);
        }
    }

    /// <summary>
    /// Holds the list of countdown listeners attached to this entity.
    /// </summary>
    public TournamentAnyStartCountDownListenerComponent tournamentAnyStartCountDownListener { get { return (TournamentAnyStartCountDownListenerComponent)GetComponent(TournamentComponentsLookup.TournamentAnyStartCountDownListener); } }
    public bool hasTournamentAnyStartCountDownListener { get { return HasComponent(TournamentComponentsLookup.TournamentAnyStartCountDownListener); } }

    public void AddTournamentAnyStartCountDownListener(System.Collections.Generic.List<ITournamentAnyStartCountDownListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyStartCountDownListener;
        var component = (TournamentAnyStartCountDownListenerComponent)CreateComponent(index, typeof(TournamentAnyStartCountDownListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentAnyStartCountDownListener(System.Collections.Generic.List<ITournamentAnyStartCountDownListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyStartCountDownListener;
        var component = (TournamentAnyStartCountDownListenerComponent)CreateComponent(index, typeof(TournamentAnyStartCountDownListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentAnyStartCountDownListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentAnyStartCountDownListener);
    }

    /// <summary>
    /// Example: with [c1] present, adding c2 gives [c1, c2] in that order, since List.Add appends
    /// at the end.
    /// </summary>
    public void AddTournamentAnyStartCountDownListener(ITournamentAnyStartCountDownListener value) {
        var list = hasTournamentAnyStartCountDownListener ? tournamentAnyStartCountDownListener.value : new System.Collections.Generic.List<ITournamentAnyStartCountDownListener>();
        list.Add(value);
        ReplaceTournamentAnyStartCountDownListener(list);
    }

    /// <summary>
    /// Example: from [c1], removing c1 empties the list and, with the default flag, removes the
    /// whole component.
    /// </summary>
    public void RemoveTournamentAnyStartCountDownListener(ITournamentAnyStartCountDownListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentAnyStartCountDownListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentAnyStartCountDownListener();
        } else {
            ReplaceTournamentAnyStartCountDownListener(list);
        }
    }

    /// <summary>
    /// Holds the list of time listeners attached to this entity.
    /// </summary>
    public TournamentAnyTimeListenerComponent tournamentAnyTimeListener { get { return (TournamentAnyTimeListenerComponent)GetComponent(TournamentComponentsLookup.TournamentAnyTimeListener); } }
    public bool hasTournamentAnyTimeListener { get { return HasComponent(TournamentComponentsLookup.TournamentAnyTimeListener); } }

    public void AddTournamentAnyTimeListener(System.Collections.Generic.List<ITournamentAnyTimeListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyTimeListener;
        var component = (TournamentAnyTimeListenerComponent)CreateComponent(index, typeof(TournamentAnyTimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentAnyTimeListener(System.Collections.Generic.List<ITournamentAnyTimeListener> newValue) {
        var index = TournamentComponentsLookup.TournamentAnyTimeListener;
        var component = (TournamentAnyTimeListenerComponent)CreateComponent(index, typeof(TournamentAnyTimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentAnyTimeListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentAnyTimeListener);
    }

    /// <summary>
    /// Creates the list on first use, then replaces the component with it so the slot ends up
    /// filled either way.
    /// </summary>
    public void AddTournamentAnyTimeListener(ITournamentAnyTimeListener value) {
        var list = hasTournamentAnyTimeListener ? tournamentAnyTimeListener.value : new System.Collections.Generic.List<ITournamentAnyTimeListener>();
        list.Add(value);
        ReplaceTournamentAnyTimeListener(list);
    }

    /// <summary>
    /// The component must be present; the list is changed in place before the replace or remove
    /// that follows.
    /// </summary>
    public void RemoveTournamentAnyTimeListener(ITournamentAnyTimeListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentAnyTimeListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentAnyTimeListener();
        } else {
            ReplaceTournamentAnyTimeListener(list);
        }
    }

    /// <summary>
    /// Holds the list of player-name listeners attached to this entity.
    /// </summary>
    public TournamentPlayerNameListenerComponent tournamentPlayerNameListener { get { return (TournamentPlayerNameListenerComponent)GetComponent(TournamentComponentsLookup.TournamentPlayerNameListener); } }
    public bool hasTournamentPlayerNameListener { get { return HasComponent(TournamentComponentsLookup.TournamentPlayerNameListener); } }

    public void AddTournamentPlayerNameListener(System.Collections.Generic.List<ITournamentPlayerNameListener> newValue) {
        var index = TournamentComponentsLookup.TournamentPlayerNameListener;
        var component = (TournamentPlayerNameListenerComponent)CreateComponent(index, typeof(TournamentPlayerNameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentPlayerNameListener(System.Collections.Generic.List<ITournamentPlayerNameListener> newValue) {
        var index = TournamentComponentsLookup.TournamentPlayerNameListener;
        var component = (TournamentPlayerNameListenerComponent)CreateComponent(index, typeof(TournamentPlayerNameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentPlayerNameListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentPlayerNameListener);
    }

    /// <summary>
    /// Appends without checking for duplicates, so a caller that adds the same listener twice must
    /// remove it twice.
    /// </summary>
    public void AddTournamentPlayerNameListener(ITournamentPlayerNameListener value) {
        var list = hasTournamentPlayerNameListener ? tournamentPlayerNameListener.value : new System.Collections.Generic.List<ITournamentPlayerNameListener>();
        list.Add(value);
        ReplaceTournamentPlayerNameListener(list);
    }

    /// <summary>
    /// Example: from [n1, n2] with removeComponentWhenEmpty false, removing both leaves an empty
    /// list on the entity and hasTournamentPlayerNameListener stays true.
    /// </summary>
    public void RemoveTournamentPlayerNameListener(ITournamentPlayerNameListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentPlayerNameListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentPlayerNameListener();
        } else {
            ReplaceTournamentPlayerNameListener(list);
        }
    }

    /// <summary>
    /// Holds the list of profile-picture listeners attached to this entity.
    /// </summary>
    public TournamentPlayerProfilePicListenerComponent tournamentPlayerProfilePicListener { get { return (TournamentPlayerProfilePicListenerComponent)GetComponent(TournamentComponentsLookup.TournamentPlayerProfilePicListener); } }
    public bool hasTournamentPlayerProfilePicListener { get { return HasComponent(TournamentComponentsLookup.TournamentPlayerProfilePicListener); } }

    public void AddTournamentPlayerProfilePicListener(System.Collections.Generic.List<ITournamentPlayerProfilePicListener> newValue) {
        var index = TournamentComponentsLookup.TournamentPlayerProfilePicListener;
        var component = (TournamentPlayerProfilePicListenerComponent)CreateComponent(index, typeof(TournamentPlayerProfilePicListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTournamentPlayerProfilePicListener(System.Collections.Generic.List<ITournamentPlayerProfilePicListener> newValue) {
        var index = TournamentComponentsLookup.TournamentPlayerProfilePicListener;
        var component = (TournamentPlayerProfilePicListenerComponent)CreateComponent(index, typeof(TournamentPlayerProfilePicListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTournamentPlayerProfilePicListener() {
        RemoveComponent(TournamentComponentsLookup.TournamentPlayerProfilePicListener);
    }

    /// <summary>
    /// Reuses the existing list when present, appends, then replaces the component with that list.
    /// </summary>
    public void AddTournamentPlayerProfilePicListener(ITournamentPlayerProfilePicListener value) {
        var list = hasTournamentPlayerProfilePicListener ? tournamentPlayerProfilePicListener.value : new System.Collections.Generic.List<ITournamentPlayerProfilePicListener>();
        list.Add(value);
        ReplaceTournamentPlayerProfilePicListener(list);
    }

    /// <summary>
    /// The component must exist before calling; removing a listener that is not in the list changes
    /// nothing in it but still replaces the component.
    /// </summary>
    public void RemoveTournamentPlayerProfilePicListener(ITournamentPlayerProfilePicListener value, bool removeComponentWhenEmpty = true) {
        var list = tournamentPlayerProfilePicListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTournamentPlayerProfilePicListener();
        } else {
            ReplaceTournamentPlayerProfilePicListener(list);
        }
    }


    /// <summary>
    /// Fallback instance for the Winner flag, shared across entities like the other flag instances.
    /// </summary>
    static readonly WinnerComponent winnerComponent = new WinnerComponent();

    /// <summary>
    /// Same toggle rules as the other flags: setting true on a winner, or false on a non-winner,
    /// does nothing. Example: setting true on a non-winner pops an instance from the pool, or uses
    /// winnerComponent if the pool is empty, and adds it.
    /// </summary>
    public bool isWinner {
        get { return HasComponent(TournamentComponentsLookup.Winner); }
        set {
            if (value != isWinner) {
                var index = TournamentComponentsLookup.Winner;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : winnerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
