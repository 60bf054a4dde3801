/*
 * Gives RummyEntity typed access to each Rummy component slot on top of Entitas.Entity. Value
 * components get a getter, a has-check and Add, Replace and Remove methods. Each Add or Replace
 * fetches an instance through CreateComponent and fills every field before handing it to
 * AddComponent or ReplaceComponent, so anything reacting to the change reads complete data. Flag
 * components become a bool property that adds or removes an empty marker, reusing a pooled one or
 * a shared static instance. Listener slots also get helpers that append to or drop from the stored
 * list and push it back through Replace so the change is announced.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;

/// <summary>
/// One entity type for rooms, players, cards and one-shot commands. Each component sits in a fixed
/// slot of the entity's component array, named by its RummyComponentsLookup constant in every
/// member below.
/// </summary>
public sealed class RummyEntity : Entitas.Entity, IBootAmountSelectedEntity, IButtonClickEntity, ICardsEntity, IDestroyEntity, IDistributeCardEntity, IGameOverEntity, IGameRunningEntity, IGameStateEntity, IHandIdEntity, IMySlotEntity, INotificationEntity, IPlayerActiveEntity, IPlayerCardsEntity, IPlayerChipsEntity, IPlayerEntity, IPlayerDealerEntity, IPlayerIdEntity, IPlayerLastActionEntity, IPlayerNameEntity, IPlayerPackEntity, IPlayerProfilePicEntity, IPlayerSelfEntity, IPlayerSitOutEntity, IPlayerTurnEntity, IPlayerVariableEntity, IResetGameEntity, IResultDeclareCommandEntity, IRoomBootEntity, IRoomEntity, IRoomVariableEntity, ISlotEntity, IStartCountDownEntity, ITimeEntity, ITurnTimeEntity, IViewIndexEntity, IWinnerEntity {

    /// <summary>
    /// Returns the holder of listeners for Any-target Declaring events. The getter casts whatever
    /// sits in the slot, and Entitas GetComponent throws on an empty slot, so test
    /// hasAnyDeclaringListener first.
    /// </summary>
    public AnyDeclaringListenerComponent anyDeclaringListener { get { return (AnyDeclaringListenerComponent)GetComponent(RummyComponentsLookup.AnyDeclaringListener); } }
    public bool hasAnyDeclaringListener { get { return HasComponent(RummyComponentsLookup.AnyDeclaringListener); } }

    /// <summary>
    /// Wraps the given list without copying it, so later edits to that list show up in the
    /// component. AddComponent throws if the slot is already filled; the single-listener overload
    /// below avoids that by going through Replace.
    /// </summary>
    public void AddAnyDeclaringListener(System.Collections.Generic.List<IAnyDeclaringListener> newValue) {
        var index = RummyComponentsLookup.AnyDeclaringListener;
        var component = (AnyDeclaringListenerComponent)CreateComponent(index, typeof(AnyDeclaringListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new or pooled holder instead of editing the present one. Entitas ReplaceComponent
    /// also adds the component when the slot is empty, so this works on first use as well.
    /// </summary>
    public void ReplaceAnyDeclaringListener(System.Collections.Generic.List<IAnyDeclaringListener> newValue) {
        var index = RummyComponentsLookup.AnyDeclaringListener;
        var component = (AnyDeclaringListenerComponent)CreateComponent(index, typeof(AnyDeclaringListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws if the slot is already empty, so guard with hasAnyDeclaringListener when
    /// unsure.
    /// </summary>
    public void RemoveAnyDeclaringListener() {
        RemoveComponent(RummyComponentsLookup.AnyDeclaringListener);
    }

    /// <summary>
    /// Appends one listener and keeps the slot in sync. With no holder a new list is made;
    /// otherwise the stored list itself is extended. Either way the list goes back through Replace,
    /// so a replace event fires even when the list object is the same one. Example: adding a, then
    /// b, leaves one holder with [a, b]; adding a again gives [a, b, a], since List.Add keeps
    /// duplicates.
    /// </summary>
    public void AddAnyDeclaringListener(IAnyDeclaringListener value) {
        var listeners = hasAnyDeclaringListener
            ? anyDeclaringListener.value
            : new System.Collections.Generic.List<IAnyDeclaringListener>();
        listeners.Add(value);
        ReplaceAnyDeclaringListener(listeners);
    }

    /// <summary>
    /// Reads the holder without a has-check, so it throws when no listener was ever added.
    /// List.Remove drops only the first match and returns false on a miss, but the holder is
    /// replaced either way. Example: [a, b] minus a leaves [b]; minus b then leaves zero entries
    /// and, with the default flag, the whole slot is removed.
    /// </summary>
    public void RemoveAnyDeclaringListener(IAnyDeclaringListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyDeclaringListener.value;
        listeners.Remove(value);
        // With removeComponentWhenEmpty false the empty list stays in place and
        // hasAnyDeclaringListener keeps answering true.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyDeclaringListener();
        } else {
            ReplaceAnyDeclaringListener(listeners);
        }
    }

    /// <summary>
    /// Holds listeners for SelectedCards changes on any entity, paired with the
    /// Event(EventTarget.Any) attribute on SelectedCardsComponent; it throws when read while empty.
    /// </summary>
    public AnySelectedCardsListenerComponent anySelectedCardsListener { get { return (AnySelectedCardsListenerComponent)GetComponent(RummyComponentsLookup.AnySelectedCardsListener); } }
    public bool hasAnySelectedCardsListener { get { return HasComponent(RummyComponentsLookup.AnySelectedCardsListener); } }

    /// <summary>
    /// Takes a whole list at once and throws when a holder is already present, whereas
    /// ReplaceAnySelectedCardsListener accepts both an empty and a filled slot.
    /// </summary>
    public void AddAnySelectedCardsListener(System.Collections.Generic.List<IAnySelectedCardsListener> newValue) {
        var index = RummyComponentsLookup.AnySelectedCardsListener;
        var component = (AnySelectedCardsListenerComponent)CreateComponent(index, typeof(AnySelectedCardsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnySelectedCardsListener(System.Collections.Generic.List<IAnySelectedCardsListener> newValue) {
        var index = RummyComponentsLookup.AnySelectedCardsListener;
        var component = (AnySelectedCardsListenerComponent)CreateComponent(index, typeof(AnySelectedCardsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnySelectedCardsListener() {
        RemoveComponent(RummyComponentsLookup.AnySelectedCardsListener);
    }

    /// <summary>
    /// Reuses the stored list when hasAnySelectedCardsListener is true, otherwise starts a fresh
    /// one, then calls Replace so the change is announced. The first call thus creates the slot,
    /// and later calls grow the same list object.
    /// </summary>
    public void AddAnySelectedCardsListener(IAnySelectedCardsListener value) {
        var listeners = hasAnySelectedCardsListener
            ? anySelectedCardsListener.value
            : new System.Collections.Generic.List<IAnySelectedCardsListener>();
        listeners.Add(value);
        ReplaceAnySelectedCardsListener(listeners);
    }

    /// <summary>
    /// Example: with [x] stored, removing x empties the list and removes the slot. Removing y,
    /// which is absent, leaves [x] as it was but still replaces the holder and raises a replace
    /// event.
    /// </summary>
    public void RemoveAnySelectedCardsListener(IAnySelectedCardsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anySelectedCardsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnySelectedCardsListener();
        } else {
            ReplaceAnySelectedCardsListener(listeners);
        }
    }

    /// <summary>
    /// Float slot read through a cast; the getter throws when the slot is empty, so guard with
    /// hasBootAmountSelected.
    /// </summary>
    public BootAmountSelectedComponent bootAmountSelected { get { return (BootAmountSelectedComponent)GetComponent(RummyComponentsLookup.BootAmountSelected); } }
    public bool hasBootAmountSelected { get { return HasComponent(RummyComponentsLookup.BootAmountSelected); } }

    /// <summary>
    /// Fills value before AddComponent, because Entitas raises the add event inside that call and
    /// anything reacting then reads the component as it stands. Throws if an amount is already
    /// stored.
    /// </summary>
    public void AddBootAmountSelected(float newValue) {
        var index = RummyComponentsLookup.BootAmountSelected;
        var component = (BootAmountSelectedComponent)CreateComponent(index, typeof(BootAmountSelectedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this when the amount may already be set: it replaces the amount, or adds it on an empty
    /// slot. A new or pooled instance is filled rather than the current one, and Entitas pools the
    /// old instance, so a reference taken from bootAmountSelected earlier should not be kept across
    /// this call.
    /// </summary>
    public void ReplaceBootAmountSelected(float newValue) {
        var index = RummyComponentsLookup.BootAmountSelected;
        var component = (BootAmountSelectedComponent)CreateComponent(index, typeof(BootAmountSelectedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no amount is stored.
    /// </summary>
    public void RemoveBootAmountSelected() {
        RemoveComponent(RummyComponentsLookup.BootAmountSelected);
    }

    /// <summary>
    /// Holds any enum value boxed as System.Enum, so comparing it to a specific member needs a cast
    /// or Equals rather than ==.
    /// </summary>
    public ButtonClickComponent buttonClick { get { return (ButtonClickComponent)GetComponent(RummyComponentsLookup.ButtonClick); } }
    public bool hasButtonClick { get { return HasComponent(RummyComponentsLookup.ButtonClick); } }

    /// <summary>
    /// Throws when a click is already recorded on this entity; the Replace form overwrites instead.
    /// </summary>
    public void AddButtonClick(System.Enum newValue) {
        var index = RummyComponentsLookup.ButtonClick;
        var component = (ButtonClickComponent)CreateComponent(index, typeof(ButtonClickComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites a stored click, or records a first one, in a single replace event.
    /// </summary>
    public void ReplaceButtonClick(System.Enum newValue) {
        var index = RummyComponentsLookup.ButtonClick;
        var component = (ButtonClickComponent)CreateComponent(index, typeof(ButtonClickComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the click; throws when none is stored.
    /// </summary>
    public void RemoveButtonClick() {
        RemoveComponent(RummyComponentsLookup.ButtonClick);
    }

    /// <summary>
    /// One empty instance is shared by every entity. Sharing is harmless because the component has
    /// no fields to diverge.
    /// </summary>
    static readonly Rummy.CardRequestedComponent cardRequestedComponent = new Rummy.CardRequestedComponent();

    /// <summary>
    /// The flag's value is the presence of the CardRequested slot: get asks HasComponent, and set
    /// adds or removes the marker.
    /// </summary>
    public bool isCardRequested {
        get { return HasComponent(RummyComponentsLookup.CardRequested); }
        set {
            // Setting the current value again does nothing, so no event fires and AddComponent
            // never meets an already-filled slot. Example: assigning true to an entity that
            // already has the marker is a no-op.
            if (value != isCardRequested) {
                var index = RummyComponentsLookup.CardRequested;
                if (value) {
                    // Takes a pooled instance when one is waiting and falls back to the shared
                    // static one, since the marker carries no data either way.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cardRequestedComponent;

                    AddComponent(index, component);
                } else {
                    // Removal hands the marker back to Entitas, which may pool it for the next
                    // time a flag of this kind is set to true.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Getter for the Cards-typed holder; like the others it throws when the slot is empty.
    /// </summary>
    public CardsComponent cards { get { return (CardsComponent)GetComponent(RummyComponentsLookup.Cards); } }
    public bool hasCards { get { return HasComponent(RummyComponentsLookup.Cards); } }

    /// <summary>
    /// Stores the Cards reference as given, without copying it; throws if Cards is already present.
    /// </summary>
    public void AddCards(Cards newValue) {
        var index = RummyComponentsLookup.Cards;
        var component = (CardsComponent)CreateComponent(index, typeof(CardsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts a fresh holder around newValue and raises a replace event, or adds it when the slot is
    /// empty.
    /// </summary>
    public void ReplaceCards(Cards newValue) {
        var index = RummyComponentsLookup.Cards;
        var component = (CardsComponent)CreateComponent(index, typeof(CardsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCards() {
        RemoveComponent(RummyComponentsLookup.Cards);
    }

    /// <summary>
    /// CardSpawnPosition is declared Unique, but these per-entity methods add it to whichever
    /// entity they are called on without checking other entities.
    /// </summary>
    public Rummy.CardSpawnPositionComponent cardSpawnPosition { get { return (Rummy.CardSpawnPositionComponent)GetComponent(RummyComponentsLookup.CardSpawnPosition); } }
    public bool hasCardSpawnPosition { get { return HasComponent(RummyComponentsLookup.CardSpawnPosition); } }

    /// <summary>
    /// Keeps a reference to the Transform itself, not a copy of its position; throws if a spawn
    /// position is already stored here.
    /// </summary>
    public void AddCardSpawnPosition(Transform newValue) {
        var index = RummyComponentsLookup.CardSpawnPosition;
        var component = (Rummy.CardSpawnPositionComponent)CreateComponent(index, typeof(Rummy.CardSpawnPositionComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the stored Transform, or adds one on an empty slot, through a single replace event.
    /// </summary>
    public void ReplaceCardSpawnPosition(Transform newValue) {
        var index = RummyComponentsLookup.CardSpawnPosition;
        var component = (Rummy.CardSpawnPositionComponent)CreateComponent(index, typeof(Rummy.CardSpawnPositionComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCardSpawnPosition() {
        RemoveComponent(RummyComponentsLookup.CardSpawnPosition);
    }

    /// <summary>
    /// Shared marker for Declared, used when the component pool for that slot is empty.
    /// </summary>
    static readonly Rummy.DeclaredComponent declaredComponent = new Rummy.DeclaredComponent();

    /// <summary>
    /// Declared carries Event(EventTarget.Self), which pairs it with the DeclaredListener slot on
    /// this same entity; the bool maps straight to presence of the marker.
    /// </summary>
    public bool isDeclared {
        get { return HasComponent(RummyComponentsLookup.Declared); }
        set {
            // Only a real change touches the slot, so a repeated true does not add twice and a
            // repeated false does not remove a component that is missing.
            if (value != isDeclared) {
                var index = RummyComponentsLookup.Declared;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : declaredComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Listeners registered on this entity for its own Declared marker; reading it while empty
    /// throws.
    /// </summary>
    public DeclaredListenerComponent declaredListener { get { return (DeclaredListenerComponent)GetComponent(RummyComponentsLookup.DeclaredListener); } }
    public bool hasDeclaredListener { get { return HasComponent(RummyComponentsLookup.DeclaredListener); } }

    /// <summary>
    /// Stores the caller's list by reference and throws if a listener list is already present.
    /// </summary>
    public void AddDeclaredListener(System.Collections.Generic.List<IDeclaredListener> newValue) {
        var index = RummyComponentsLookup.DeclaredListener;
        var component = (DeclaredListenerComponent)CreateComponent(index, typeof(DeclaredListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the holder or adds it when missing, passing the list through unchanged.
    /// </summary>
    public void ReplaceDeclaredListener(System.Collections.Generic.List<IDeclaredListener> newValue) {
        var index = RummyComponentsLookup.DeclaredListener;
        var component = (DeclaredListenerComponent)CreateComponent(index, typeof(DeclaredListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDeclaredListener() {
        RemoveComponent(RummyComponentsLookup.DeclaredListener);
    }

    /// <summary>
    /// Adds one per-entity listener. The first call creates the list and the slot together; later
    /// calls extend the stored list and replace the holder so the change is announced. Example:
    /// adding v1 then v2 leaves [v1, v2].
    /// </summary>
    public void AddDeclaredListener(IDeclaredListener value) {
        var listeners = hasDeclaredListener
            ? declaredListener.value
            : new System.Collections.Generic.List<IDeclaredListener>();
        listeners.Add(value);
        ReplaceDeclaredListener(listeners);
    }

    /// <summary>
    /// Throws if this entity has no DeclaredListener. Example: [v1] minus v1 empties the list, and
    /// the default flag then removes the slot, so hasDeclaredListener turns false.
    /// </summary>
    public void RemoveDeclaredListener(IDeclaredListener value, bool removeComponentWhenEmpty = true) {
        var listeners = declaredListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveDeclaredListener();
        } else {
            ReplaceDeclaredListener(listeners);
        }
    }

    /// <summary>
    /// Shared marker instance for Declarer; it has no fields, so one object can stand for the flag
    /// on any entity.
    /// </summary>
    static readonly Rummy.DeclarerComponent declarerComponent = new Rummy.DeclarerComponent();

    /// <summary>
    /// True exactly while the Declarer slot is filled. Unlike Declared and Declaring, this marker
    /// has no Event attribute and no listener slot here.
    /// </summary>
    public bool isDeclarer {
        get { return HasComponent(RummyComponentsLookup.Declarer); }
        set {
            // The equality check makes repeated assignments free and stops AddComponent from
            // throwing on a marker that is already present.
            if (value != isDeclarer) {
                var index = RummyComponentsLookup.Declarer;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : declarerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared marker for Declaring, an Event(EventTarget.Any) component.
    /// </summary>
    static readonly Rummy.DeclaringComponent declaringComponent = new Rummy.DeclaringComponent();

    /// <summary>
    /// Toggling this flag is the change the AnyDeclaringListener holders are paired with, and those
    /// holders may sit on other entities.
    /// </summary>
    public bool isDeclaring {
        get { return HasComponent(RummyComponentsLookup.Declaring); }
        set {
            if (value != isDeclaring) {
                var index = RummyComponentsLookup.Declaring;
                if (value) {
                    // A pooled instance is preferred, and the static one covers the case where the
                    // pool for this index is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : declaringComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared marker for Destroy, which lives outside namespace Rummy.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    /// <summary>
    /// The flag only adds or removes the Destroy marker. What happens to an entity that carries it
    /// is left to code outside this class.
    /// </summary>
    public bool isDestroy {
        get { return HasComponent(RummyComponentsLookup.Destroy); }
        set {
            // Assigning the value the entity already has leaves the slot untouched and raises no
            // event.
            if (value != isDestroy) {
                var index = RummyComponentsLookup.Destroy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Command component with PlayerId and Card; the getter throws when no command is pending.
    /// </summary>
    public Rummy.DiscardCardCommandComponent discardCardCommand { get { return (Rummy.DiscardCardCommandComponent)GetComponent(RummyComponentsLookup.DiscardCardCommand); } }
    public bool hasDiscardCardCommand { get { return HasComponent(RummyComponentsLookup.DiscardCardCommand); } }

    /// <summary>
    /// Sets PlayerId and then Card before AddComponent, so anything that reacts to the add reads
    /// both. Throws if a discard command is already on the entity.
    /// </summary>
    public void AddDiscardCardCommand(string newPlayerId, string newCard) {
        var index = RummyComponentsLookup.DiscardCardCommand;
        var component = (Rummy.DiscardCardCommandComponent)CreateComponent(index, typeof(Rummy.DiscardCardCommandComponent));
        component.PlayerId = newPlayerId;
        component.Card = newCard;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both strings together in one new holder. A second command on the same entity
    /// replaces the first instead of queuing behind it.
    /// </summary>
    public void ReplaceDiscardCardCommand(string newPlayerId, string newCard) {
        var index = RummyComponentsLookup.DiscardCardCommand;
        var component = (Rummy.DiscardCardCommandComponent)CreateComponent(index, typeof(Rummy.DiscardCardCommandComponent));
        component.PlayerId = newPlayerId;
        component.Card = newCard;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the pending command; throws when none exists.
    /// </summary>
    public void RemoveDiscardCardCommand() {
        RemoveComponent(RummyComponentsLookup.DiscardCardCommand);
    }

    /// <summary>
    /// Single string whose content this class does not parse; the getter throws when the slot is
    /// empty.
    /// </summary>
    public Rummy.DiscardHistoryComponent discardHistory { get { return (Rummy.DiscardHistoryComponent)GetComponent(RummyComponentsLookup.DiscardHistory); } }
    public bool hasDiscardHistory { get { return HasComponent(RummyComponentsLookup.DiscardHistory); } }

    /// <summary>
    /// Throws if a discard history is already stored, so callers updating it should use
    /// ReplaceDiscardHistory.
    /// </summary>
    public void AddDiscardHistory(string newValue) {
        var index = RummyComponentsLookup.DiscardHistory;
        var component = (Rummy.DiscardHistoryComponent)CreateComponent(index, typeof(Rummy.DiscardHistoryComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores the whole new string; nothing here appends to the previous value, so a caller that
    /// wants history to grow passes the combined string.
    /// </summary>
    public void ReplaceDiscardHistory(string newValue) {
        var index = RummyComponentsLookup.DiscardHistory;
        var component = (Rummy.DiscardHistoryComponent)CreateComponent(index, typeof(Rummy.DiscardHistoryComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDiscardHistory() {
        RemoveComponent(RummyComponentsLookup.DiscardHistory);
    }

    /// <summary>
    /// Single string held for the discard pile; reading it while empty throws.
    /// </summary>
    public Rummy.DiscardPileComponent discardPile { get { return (Rummy.DiscardPileComponent)GetComponent(RummyComponentsLookup.DiscardPile); } }
    public bool hasDiscardPile { get { return HasComponent(RummyComponentsLookup.DiscardPile); } }

    /// <summary>
    /// Adds the pile string and throws when one is already present.
    /// </summary>
    public void AddDiscardPile(string newValue) {
        var index = RummyComponentsLookup.DiscardPile;
        var component = (Rummy.DiscardPileComponent)CreateComponent(index, typeof(Rummy.DiscardPileComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole string in one event, or adds it when the slot is empty.
    /// </summary>
    public void ReplaceDiscardPile(string newValue) {
        var index = RummyComponentsLookup.DiscardPile;
        var component = (Rummy.DiscardPileComponent)CreateComponent(index, typeof(Rummy.DiscardPileComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDiscardPile() {
        RemoveComponent(RummyComponentsLookup.DiscardPile);
    }

    /// <summary>
    /// Shared marker for DistributeCard, outside namespace Rummy; pairs with the
    /// RummyAnyDistributeCardListener slot further down.
    /// </summary>
    static readonly DistributeCardComponent distributeCardComponent = new DistributeCardComponent();

    /// <summary>
    /// Presence of the DistributeCard slot is the flag. Setting it true adds the marker once;
    /// setting it false removes it.
    /// </summary>
    public bool isDistributeCard {
        get { return HasComponent(RummyComponentsLookup.DistributeCard); }
        set {
            // Repeated assignments of the same value skip both the add and the remove.
            if (value != isDistributeCard) {
                var index = RummyComponentsLookup.DistributeCard;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : distributeCardComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Float amount in a Rummy-namespace component, so its field is Value with a capital V.
    /// </summary>
    public Rummy.DropAmountComponent dropAmount { get { return (Rummy.DropAmountComponent)GetComponent(RummyComponentsLookup.DropAmount); } }
    public bool hasDropAmount { get { return HasComponent(RummyComponentsLookup.DropAmount); } }

    /// <summary>
    /// Fills Value before adding; throws if a drop amount is already stored.
    /// </summary>
    public void AddDropAmount(float newValue) {
        var index = RummyComponentsLookup.DropAmount;
        var component = (Rummy.DropAmountComponent)CreateComponent(index, typeof(Rummy.DropAmountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the amount or adds it to an empty slot through one replace event.
    /// </summary>
    public void ReplaceDropAmount(float newValue) {
        var index = RummyComponentsLookup.DropAmount;
        var component = (Rummy.DropAmountComponent)CreateComponent(index, typeof(Rummy.DropAmountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDropAmount() {
        RemoveComponent(RummyComponentsLookup.DropAmount);
    }

    /// <summary>
    /// Shared marker for GameOver, outside namespace Rummy; its listeners are held by
    /// RummyAnyGameOverListener.
    /// </summary>
    static readonly GameOverComponent gameOverComponent = new GameOverComponent();

    /// <summary>
    /// The flag reads and writes presence of the GameOver slot. It is separate from the isGameOver
    /// field inside ResultDeclareCommandComponent.
    /// </summary>
    public bool isGameOver {
        get { return HasComponent(RummyComponentsLookup.GameOver); }
        set {
            // Only a change of value reaches AddComponent or RemoveComponent, so neither throws on
            // a repeated assignment.
            if (value != isGameOver) {
                var index = RummyComponentsLookup.GameOver;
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
    /// Shared marker for GameRunning, used when the pool for its index is empty.
    /// </summary>
    static readonly GameRunningComponent gameRunningComponent = new GameRunningComponent();

    /// <summary>
    /// True while the GameRunning marker is present. Setting true on an entity that already has it
    /// does nothing.
    /// </summary>
    public bool isGameRunning {
        get { return HasComponent(RummyComponentsLookup.GameRunning); }
        set {
            // The guard keeps an already-running entity from a second AddComponent, which Entitas
            // would reject.
            if (value != isGameRunning) {
                var index = RummyComponentsLookup.GameRunning;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameRunningComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Game state kept as a string, with listeners in RummyAnyGameStateListener; the getter throws
    /// when the slot is empty.
    /// </summary>
    public GameStateComponent gameState { get { return (GameStateComponent)GetComponent(RummyComponentsLookup.GameState); } }
    public bool hasGameState { get { return HasComponent(RummyComponentsLookup.GameState); } }

    /// <summary>
    /// Throws if a state is already stored; state changes should go through ReplaceGameState.
    /// </summary>
    public void AddGameState(string newValue) {
        var index = RummyComponentsLookup.GameState;
        var component = (GameStateComponent)CreateComponent(index, typeof(GameStateComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the state or adds it on first use. A replace event fires even when newValue equals
    /// the old string, because nothing here compares them.
    /// </summary>
    public void ReplaceGameState(string newValue) {
        var index = RummyComponentsLookup.GameState;
        var component = (GameStateComponent)CreateComponent(index, typeof(GameStateComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameState() {
        RemoveComponent(RummyComponentsLookup.GameState);
    }

    /// <summary>
    /// String holder for hand history; this class stores and returns it without reading its
    /// contents.
    /// </summary>
    public Rummy.HandHistoryComponent handHistory { get { return (Rummy.HandHistoryComponent)GetComponent(RummyComponentsLookup.HandHistory); } }
    public bool hasHandHistory { get { return HasComponent(RummyComponentsLookup.HandHistory); } }

    /// <summary>
    /// Adds the history string; throws if one is already present.
    /// </summary>
    public void AddHandHistory(string newValue) {
        var index = RummyComponentsLookup.HandHistory;
        var component = (Rummy.HandHistoryComponent)CreateComponent(index, typeof(Rummy.HandHistoryComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the whole string; nothing is merged with the previous value.
    /// </summary>
    public void ReplaceHandHistory(string newValue) {
        var index = RummyComponentsLookup.HandHistory;
        var component = (Rummy.HandHistoryComponent)CreateComponent(index, typeof(Rummy.HandHistoryComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHandHistory() {
        RemoveComponent(RummyComponentsLookup.HandHistory);
    }

    /// <summary>
    /// Hand identifier string, with listeners held in RummyAnyHandIdListener.
    /// </summary>
    public HandIdComponent handId { get { return (HandIdComponent)GetComponent(RummyComponentsLookup.HandId); } }
    public bool hasHandId { get { return HasComponent(RummyComponentsLookup.HandId); } }

    /// <summary>
    /// Throws when a hand id is already stored; use ReplaceHandId to move to a new hand.
    /// </summary>
    public void AddHandId(string newValue) {
        var index = RummyComponentsLookup.HandId;
        var component = (HandIdComponent)CreateComponent(index, typeof(HandIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the id in one event, or adds it when the slot is empty.
    /// </summary>
    public void ReplaceHandId(string newValue) {
        var index = RummyComponentsLookup.HandId;
        var component = (HandIdComponent)CreateComponent(index, typeof(HandIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHandId() {
        RemoveComponent(RummyComponentsLookup.HandId);
    }

    /// <summary>
    /// String holder for the joker card in a Rummy-namespace component (field Value).
    /// </summary>
    public Rummy.JokerCardComponent jokerCard { get { return (Rummy.JokerCardComponent)GetComponent(RummyComponentsLookup.JokerCard); } }
    public bool hasJokerCard { get { return HasComponent(RummyComponentsLookup.JokerCard); } }

    /// <summary>
    /// Adds the joker string; throws if a joker is already recorded on this entity.
    /// </summary>
    public void AddJokerCard(string newValue) {
        var index = RummyComponentsLookup.JokerCard;
        var component = (Rummy.JokerCardComponent)CreateComponent(index, typeof(Rummy.JokerCardComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the joker string or adds it to an empty slot.
    /// </summary>
    public void ReplaceJokerCard(string newValue) {
        var index = RummyComponentsLookup.JokerCard;
        var component = (Rummy.JokerCardComponent)CreateComponent(index, typeof(Rummy.JokerCardComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveJokerCard() {
        RemoveComponent(RummyComponentsLookup.JokerCard);
    }

    /// <summary>
    /// String holder for the last hand; the getter throws if nothing is stored.
    /// </summary>
    public Rummy.LastHandComponent lastHand { get { return (Rummy.LastHandComponent)GetComponent(RummyComponentsLookup.LastHand); } }
    public bool hasLastHand { get { return HasComponent(RummyComponentsLookup.LastHand); } }

    /// <summary>
    /// Throws if LastHand is already present on the entity.
    /// </summary>
    public void AddLastHand(string newValue) {
        var index = RummyComponentsLookup.LastHand;
        var component = (Rummy.LastHandComponent)CreateComponent(index, typeof(Rummy.LastHandComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds the last-hand string through a single replace event.
    /// </summary>
    public void ReplaceLastHand(string newValue) {
        var index = RummyComponentsLookup.LastHand;
        var component = (Rummy.LastHandComponent)CreateComponent(index, typeof(Rummy.LastHandComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLastHand() {
        RemoveComponent(RummyComponentsLookup.LastHand);
    }

    /// <summary>
    /// Integer seat value kept in its own slot, separate from Slot further down; both may sit on
    /// one entity.
    /// </summary>
    public MySlotComponent mySlot { get { return (MySlotComponent)GetComponent(RummyComponentsLookup.MySlot); } }
    public bool hasMySlot { get { return HasComponent(RummyComponentsLookup.MySlot); } }

    /// <summary>
    /// Throws if MySlot is already set; the Replace form is for changing it.
    /// </summary>
    public void AddMySlot(int newValue) {
        var index = RummyComponentsLookup.MySlot;
        var component = (MySlotComponent)CreateComponent(index, typeof(MySlotComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored int or adds it when absent.
    /// </summary>
    public void ReplaceMySlot(int newValue) {
        var index = RummyComponentsLookup.MySlot;
        var component = (MySlotComponent)CreateComponent(index, typeof(MySlotComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMySlot() {
        RemoveComponent(RummyComponentsLookup.MySlot);
    }

    /// <summary>
    /// Holds an Sfs2X ISFSObject by reference; later changes to that object are visible through
    /// this component without any event.
    /// </summary>
    public NotificationComponent notification { get { return (NotificationComponent)GetComponent(RummyComponentsLookup.Notification); } }
    public bool hasNotification { get { return HasComponent(RummyComponentsLookup.Notification); } }

    /// <summary>
    /// Throws when a notification is already attached to the entity.
    /// </summary>
    public void AddNotification(ISFSObject newValue) {
        var index = RummyComponentsLookup.Notification;
        var component = (NotificationComponent)CreateComponent(index, typeof(NotificationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches a new ISFSObject in place of the old one, or adds it when the slot is empty.
    /// </summary>
    public void ReplaceNotification(ISFSObject newValue) {
        var index = RummyComponentsLookup.Notification;
        var component = (NotificationComponent)CreateComponent(index, typeof(NotificationComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNotification() {
        RemoveComponent(RummyComponentsLookup.Notification);
    }

    /// <summary>
    /// Shared marker for PlayerActive.
    /// </summary>
    static readonly PlayerActiveComponent playerActiveComponent = new PlayerActiveComponent();

    /// <summary>
    /// The bool mirrors presence of PlayerActive; flipping it adds or removes the marker at most
    /// once per change.
    /// </summary>
    public bool isPlayerActive {
        get { return HasComponent(RummyComponentsLookup.PlayerActive); }
        set {
            // Equal values skip the slot entirely, so setting false on an inactive entity does not
            // throw.
            if (value != isPlayerActive) {
                var index = RummyComponentsLookup.PlayerActive;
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
    /// Player cards stored as one string, with listeners in RummyPlayerCardsListener; the getter
    /// throws when absent.
    /// </summary>
    public PlayerCardsComponent playerCards { get { return (PlayerCardsComponent)GetComponent(RummyComponentsLookup.PlayerCards); } }
    public bool hasPlayerCards { get { return HasComponent(RummyComponentsLookup.PlayerCards); } }

    /// <summary>
    /// Adds the card string and throws if the player already has one.
    /// </summary>
    public void AddPlayerCards(string newValue) {
        var index = RummyComponentsLookup.PlayerCards;
        var component = (PlayerCardsComponent)CreateComponent(index, typeof(PlayerCardsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole card string or adds it. Changing cards means passing the full new string,
    /// since nothing here edits the old one.
    /// </summary>
    public void ReplacePlayerCards(string newValue) {
        var index = RummyComponentsLookup.PlayerCards;
        var component = (PlayerCardsComponent)CreateComponent(index, typeof(PlayerCardsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerCards() {
        RemoveComponent(RummyComponentsLookup.PlayerCards);
    }

    /// <summary>
    /// Chip count held as a float, with listeners in RummyPlayerChipsListener.
    /// </summary>
    public PlayerChipsComponent playerChips { get { return (PlayerChipsComponent)GetComponent(RummyComponentsLookup.PlayerChips); } }
    public bool hasPlayerChips { get { return HasComponent(RummyComponentsLookup.PlayerChips); } }

    /// <summary>
    /// Throws if chips are already stored for this entity.
    /// </summary>
    public void AddPlayerChips(float newValue) {
        var index = RummyComponentsLookup.PlayerChips;
        var component = (PlayerChipsComponent)CreateComponent(index, typeof(PlayerChipsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the chip value or adds it; nothing here rounds or checks the float.
    /// </summary>
    public void ReplacePlayerChips(float newValue) {
        var index = RummyComponentsLookup.PlayerChips;
        var component = (PlayerChipsComponent)CreateComponent(index, typeof(PlayerChipsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerChips() {
        RemoveComponent(RummyComponentsLookup.PlayerChips);
    }

    /// <summary>
    /// Shared marker for Player.
    /// </summary>
    static readonly PlayerComponent playerComponent = new PlayerComponent();

    /// <summary>
    /// Presence of the Player marker is the flag; the same entity type also carries Room and card
    /// components, so this marker tells them apart.
    /// </summary>
    public bool isPlayer {
        get { return HasComponent(RummyComponentsLookup.Player); }
        set {
            // A repeated value neither adds nor removes, so no spurious event fires.
            if (value != isPlayer) {
                var index = RummyComponentsLookup.Player;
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
    /// Shared marker for PlayerDealer.
    /// </summary>
    static readonly PlayerDealerComponent playerDealerComponent = new PlayerDealerComponent();

    /// <summary>
    /// True while PlayerDealer is present. Nothing here clears the marker from other entities, so
    /// moving the dealer means setting false on one entity and true on another.
    /// </summary>
    public bool isPlayerDealer {
        get { return HasComponent(RummyComponentsLookup.PlayerDealer); }
        set {
            // Skips the slot when the value is unchanged, which avoids AddComponent throwing on a
            // second true.
            if (value != isPlayerDealer) {
                var index = RummyComponentsLookup.PlayerDealer;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerDealerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Player id string; this component's field is Value with a capital V although the type is
    /// outside namespace Rummy.
    /// </summary>
    public PlayerIdComponent playerId { get { return (PlayerIdComponent)GetComponent(RummyComponentsLookup.PlayerId); } }
    public bool hasPlayerId { get { return HasComponent(RummyComponentsLookup.PlayerId); } }

    /// <summary>
    /// Throws if the entity already has an id.
    /// </summary>
    public void AddPlayerId(string newValue) {
        var index = RummyComponentsLookup.PlayerId;
        var component = (PlayerIdComponent)CreateComponent(index, typeof(PlayerIdComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the id or adds it on an empty slot.
    /// </summary>
    public void ReplacePlayerId(string newValue) {
        var index = RummyComponentsLookup.PlayerId;
        var component = (PlayerIdComponent)CreateComponent(index, typeof(PlayerIdComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerId() {
        RemoveComponent(RummyComponentsLookup.PlayerId);
    }

    /// <summary>
    /// Last action as a string, with listeners in RummyPlayerLastActionListener.
    /// </summary>
    public PlayerLastActionComponent playerLastAction { get { return (PlayerLastActionComponent)GetComponent(RummyComponentsLookup.PlayerLastAction); } }
    public bool hasPlayerLastAction { get { return HasComponent(RummyComponentsLookup.PlayerLastAction); } }

    /// <summary>
    /// Throws if a last action is already stored.
    /// </summary>
    public void AddPlayerLastAction(string newValue) {
        var index = RummyComponentsLookup.PlayerLastAction;
        var component = (PlayerLastActionComponent)CreateComponent(index, typeof(PlayerLastActionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the action string in one event. Example: calling it twice with the same text still
    /// raises two replace events.
    /// </summary>
    public void ReplacePlayerLastAction(string newValue) {
        var index = RummyComponentsLookup.PlayerLastAction;
        var component = (PlayerLastActionComponent)CreateComponent(index, typeof(PlayerLastActionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerLastAction() {
        RemoveComponent(RummyComponentsLookup.PlayerLastAction);
    }

    /// <summary>
    /// Display name string, with listeners in RummyPlayerNameListener.
    /// </summary>
    public PlayerNameComponent playerName { get { return (PlayerNameComponent)GetComponent(RummyComponentsLookup.PlayerName); } }
    public bool hasPlayerName { get { return HasComponent(RummyComponentsLookup.PlayerName); } }

    /// <summary>
    /// Throws if a name is already set on this entity.
    /// </summary>
    public void AddPlayerName(string newValue) {
        var index = RummyComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the name or adds it when missing.
    /// </summary>
    public void ReplacePlayerName(string newValue) {
        var index = RummyComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerName() {
        RemoveComponent(RummyComponentsLookup.PlayerName);
    }

    /// <summary>
    /// Shared marker for PlayerPack, whose listeners are held in RummyPlayerPackListener.
    /// </summary>
    static readonly PlayerPackComponent playerPackComponent = new PlayerPackComponent();

    /// <summary>
    /// True while the PlayerPack marker is present; the listener slot is paired with adding or
    /// removing it.
    /// </summary>
    public bool isPlayerPack {
        get { return HasComponent(RummyComponentsLookup.PlayerPack); }
        set {
            // A value equal to the current one returns without touching the slot.
            if (value != isPlayerPack) {
                var index = RummyComponentsLookup.PlayerPack;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerPackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Integer points in a Rummy-namespace component with Event(EventTarget.Self), paired with the
    /// PlayerPointsListener slot below.
    /// </summary>
    public Rummy.PlayerPointsComponent playerPoints { get { return (Rummy.PlayerPointsComponent)GetComponent(RummyComponentsLookup.PlayerPoints); } }
    public bool hasPlayerPoints { get { return HasComponent(RummyComponentsLookup.PlayerPoints); } }

    /// <summary>
    /// Fills Value before the add, so listeners triggered by it read the new points. Throws if
    /// points already exist.
    /// </summary>
    public void AddPlayerPoints(int newValue) {
        var index = RummyComponentsLookup.PlayerPoints;
        var component = (Rummy.PlayerPointsComponent)CreateComponent(index, typeof(Rummy.PlayerPointsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the points or adds them when absent. A replace event fires even when the number is
    /// unchanged.
    /// </summary>
    public void ReplacePlayerPoints(int newValue) {
        var index = RummyComponentsLookup.PlayerPoints;
        var component = (Rummy.PlayerPointsComponent)CreateComponent(index, typeof(Rummy.PlayerPointsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerPoints() {
        RemoveComponent(RummyComponentsLookup.PlayerPoints);
    }

    /// <summary>
    /// Listeners on this entity for its own PlayerPoints changes; reading it while empty throws.
    /// </summary>
    public PlayerPointsListenerComponent playerPointsListener { get { return (PlayerPointsListenerComponent)GetComponent(RummyComponentsLookup.PlayerPointsListener); } }
    public bool hasPlayerPointsListener { get { return HasComponent(RummyComponentsLookup.PlayerPointsListener); } }

    /// <summary>
    /// Adds a whole listener list by reference and throws when a list is already present.
    /// </summary>
    public void AddPlayerPointsListener(System.Collections.Generic.List<IPlayerPointsListener> newValue) {
        var index = RummyComponentsLookup.PlayerPointsListener;
        var component = (PlayerPointsListenerComponent)CreateComponent(index, typeof(PlayerPointsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the holder, or adds it to an empty slot, with the given list.
    /// </summary>
    public void ReplacePlayerPointsListener(System.Collections.Generic.List<IPlayerPointsListener> newValue) {
        var index = RummyComponentsLookup.PlayerPointsListener;
        var component = (PlayerPointsListenerComponent)CreateComponent(index, typeof(PlayerPointsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerPointsListener() {
        RemoveComponent(RummyComponentsLookup.PlayerPointsListener);
    }

    /// <summary>
    /// Registers one points listener: the existing list is reused when present, otherwise a new one
    /// is created, and Replace announces it. Example: registering p1 on a bare entity creates the
    /// slot with [p1].
    /// </summary>
    public void AddPlayerPointsListener(IPlayerPointsListener value) {
        var listeners = hasPlayerPointsListener
            ? playerPointsListener.value
            : new System.Collections.Generic.List<IPlayerPointsListener>();
        listeners.Add(value);
        ReplacePlayerPointsListener(listeners);
    }

    /// <summary>
    /// Throws when no holder exists. Removing an absent listener leaves the list as it was but
    /// still replaces the holder; removing the last one removes the slot unless the flag is false.
    /// </summary>
    public void RemovePlayerPointsListener(IPlayerPointsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = playerPointsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerPointsListener();
        } else {
            ReplacePlayerPointsListener(listeners);
        }
    }

    /// <summary>
    /// Profile picture string (field Value), with listeners in RummyPlayerProfilePicListener.
    /// </summary>
    public PlayerProfilePicComponent playerProfilePic { get { return (PlayerProfilePicComponent)GetComponent(RummyComponentsLookup.PlayerProfilePic); } }
    public bool hasPlayerProfilePic { get { return HasComponent(RummyComponentsLookup.PlayerProfilePic); } }

    /// <summary>
    /// Throws if a picture string is already stored.
    /// </summary>
    public void AddPlayerProfilePic(string newValue) {
        var index = RummyComponentsLookup.PlayerProfilePic;
        var component = (PlayerProfilePicComponent)CreateComponent(index, typeof(PlayerProfilePicComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the picture string or adds it to an empty slot.
    /// </summary>
    public void ReplacePlayerProfilePic(string newValue) {
        var index = RummyComponentsLookup.PlayerProfilePic;
        var component = (PlayerProfilePicComponent)CreateComponent(index, typeof(PlayerProfilePicComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerProfilePic() {
        RemoveComponent(RummyComponentsLookup.PlayerProfilePic);
    }

    /// <summary>
    /// Shared marker for PlayerSelf.
    /// </summary>
    static readonly PlayerSelfComponent playerSelfComponent = new PlayerSelfComponent();

    /// <summary>
    /// The flag is the presence of PlayerSelf. Nothing here keeps it off other entities, so callers
    /// must keep it on a single player themselves.
    /// </summary>
    public bool isPlayerSelf {
        get { return HasComponent(RummyComponentsLookup.PlayerSelf); }
        set {
            // Equal values skip the slot, so a repeated true does not throw.
            if (value != isPlayerSelf) {
                var index = RummyComponentsLookup.PlayerSelf;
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
    /// Shared marker for PlayerSitOut, whose listeners are held by RummyAnyPlayerSitOutListener.
    /// </summary>
    static readonly PlayerSitOutComponent playerSitOutComponent = new PlayerSitOutComponent();

    /// <summary>
    /// True while the sit-out marker is present; setting false removes it and lets Entitas pool it.
    /// </summary>
    public bool isPlayerSitOut {
        get { return HasComponent(RummyComponentsLookup.PlayerSitOut); }
        set {
            // Only a real change adds or removes, so no event fires for a repeated assignment.
            if (value != isPlayerSitOut) {
                var index = RummyComponentsLookup.PlayerSitOut;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerSitOutComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared marker for PlayerTurn.
    /// </summary>
    static readonly PlayerTurnComponent playerTurnComponent = new PlayerTurnComponent();

    /// <summary>
    /// Mirrors presence of PlayerTurn. Handing the turn on takes a false on one entity and a true
    /// on the next, because nothing here clears the others.
    /// </summary>
    public bool isPlayerTurn {
        get { return HasComponent(RummyComponentsLookup.PlayerTurn); }
        set {
            // The guard avoids a second AddComponent for an entity that already holds the turn.
            if (value != isPlayerTurn) {
                var index = RummyComponentsLookup.PlayerTurn;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerTurnComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Pairs a user id string with an Sfs2X UserVariable in one component.
    /// </summary>
    public PlayerVariableComponent playerVariable { get { return (PlayerVariableComponent)GetComponent(RummyComponentsLookup.PlayerVariable); } }
    public bool hasPlayerVariable { get { return HasComponent(RummyComponentsLookup.PlayerVariable); } }

    /// <summary>
    /// Sets userId, then value, before AddComponent, so a reaction to the add sees both. Throws if
    /// the slot is already filled.
    /// </summary>
    public void AddPlayerVariable(string newUserId, UserVariable newValue) {
        var index = RummyComponentsLookup.PlayerVariable;
        var component = (PlayerVariableComponent)CreateComponent(index, typeof(PlayerVariableComponent));
        component.userId = newUserId;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields at once. Passing only a new variable is not possible, so callers resend
    /// the user id too.
    /// </summary>
    public void ReplacePlayerVariable(string newUserId, UserVariable newValue) {
        var index = RummyComponentsLookup.PlayerVariable;
        var component = (PlayerVariableComponent)CreateComponent(index, typeof(PlayerVariableComponent));
        component.userId = newUserId;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerVariable() {
        RemoveComponent(RummyComponentsLookup.PlayerVariable);
    }

    /// <summary>
    /// Holds a Rummy.RummyPlayerView reference in a Rummy-namespace component (field Value).
    /// </summary>
    public Rummy.PlayerViewComponent playerView { get { return (Rummy.PlayerViewComponent)GetComponent(RummyComponentsLookup.PlayerView); } }
    public bool hasPlayerView { get { return HasComponent(RummyComponentsLookup.PlayerView); } }

    /// <summary>
    /// Attaches the view by reference and throws if one is already attached.
    /// </summary>
    public void AddPlayerView(Rummy.RummyPlayerView newValue) {
        var index = RummyComponentsLookup.PlayerView;
        var component = (Rummy.PlayerViewComponent)CreateComponent(index, typeof(Rummy.PlayerViewComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the attached view or adds it when none is present.
    /// </summary>
    public void ReplacePlayerView(Rummy.RummyPlayerView newValue) {
        var index = RummyComponentsLookup.PlayerView;
        var component = (Rummy.PlayerViewComponent)CreateComponent(index, typeof(Rummy.PlayerViewComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerView() {
        RemoveComponent(RummyComponentsLookup.PlayerView);
    }

    /// <summary>
    /// Refs is declared Unique, but these methods add it to any entity they are called on; the
    /// getter throws when absent.
    /// </summary>
    public Rummy.RefsComponent refs { get { return (Rummy.RefsComponent)GetComponent(RummyComponentsLookup.Refs); } }
    public bool hasRefs { get { return HasComponent(RummyComponentsLookup.Refs); } }

    /// <summary>
    /// Stores the Rummy.Refs reference; throws if already present on this entity.
    /// </summary>
    public void AddRefs(Rummy.Refs newValue) {
        var index = RummyComponentsLookup.Refs;
        var component = (Rummy.RefsComponent)CreateComponent(index, typeof(Rummy.RefsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the Refs reference or adds it to an empty slot.
    /// </summary>
    public void ReplaceRefs(Rummy.Refs newValue) {
        var index = RummyComponentsLookup.Refs;
        var component = (Rummy.RefsComponent)CreateComponent(index, typeof(Rummy.RefsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRefs() {
        RemoveComponent(RummyComponentsLookup.Refs);
    }

    /// <summary>
    /// Shared marker for ResetGame, whose listeners are held by RummyAnyResetGameListener.
    /// </summary>
    static readonly ResetGameComponent resetGameComponent = new ResetGameComponent();

    /// <summary>
    /// True while ResetGame is present. It stays until something sets it false, so a second reset
    /// request while it is set adds nothing.
    /// </summary>
    public bool isResetGame {
        get { return HasComponent(RummyComponentsLookup.ResetGame); }
        set {
            // Skips the slot on an unchanged value, which also suppresses a second add event.
            if (value != isResetGame) {
                var index = RummyComponentsLookup.ResetGame;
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
    /// Command carrying one bool, isGameOver, that is distinct from the entity's isGameOver flag.
    /// </summary>
    public ResultDeclareCommandComponent resultDeclareCommand { get { return (ResultDeclareCommandComponent)GetComponent(RummyComponentsLookup.ResultDeclareCommand); } }
    public bool hasResultDeclareCommand { get { return HasComponent(RummyComponentsLookup.ResultDeclareCommand); } }

    /// <summary>
    /// Sets the bool before adding; throws if a declare command is already pending on the entity.
    /// </summary>
    public void AddResultDeclareCommand(bool newIsGameOver) {
        var index = RummyComponentsLookup.ResultDeclareCommand;
        var component = (ResultDeclareCommandComponent)CreateComponent(index, typeof(ResultDeclareCommandComponent));
        component.isGameOver = newIsGameOver;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the pending command's bool or adds a command when none is pending.
    /// </summary>
    public void ReplaceResultDeclareCommand(bool newIsGameOver) {
        var index = RummyComponentsLookup.ResultDeclareCommand;
        var component = (ResultDeclareCommandComponent)CreateComponent(index, typeof(ResultDeclareCommandComponent));
        component.isGameOver = newIsGameOver;
        ReplaceComponent(index, component);
    }

    public void RemoveResultDeclareCommand() {
        RemoveComponent(RummyComponentsLookup.ResultDeclareCommand);
    }

    /// <summary>
    /// Room boot amount as a float, with listeners in RummyAnyRoomBootListener.
    /// </summary>
    public RoomBootComponent roomBoot { get { return (RoomBootComponent)GetComponent(RummyComponentsLookup.RoomBoot); } }
    public bool hasRoomBoot { get { return HasComponent(RummyComponentsLookup.RoomBoot); } }

    /// <summary>
    /// Throws if a boot amount is already stored.
    /// </summary>
    public void AddRoomBoot(float newValue) {
        var index = RummyComponentsLookup.RoomBoot;
        var component = (RoomBootComponent)CreateComponent(index, typeof(RoomBootComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the amount or adds it in one replace event.
    /// </summary>
    public void ReplaceRoomBoot(float newValue) {
        var index = RummyComponentsLookup.RoomBoot;
        var component = (RoomBootComponent)CreateComponent(index, typeof(RoomBootComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRoomBoot() {
        RemoveComponent(RummyComponentsLookup.RoomBoot);
    }

    /// <summary>
    /// Shared marker for Room.
    /// </summary>
    static readonly RoomComponent roomComponent = new RoomComponent();

    /// <summary>
    /// Presence of the Room marker is the flag, which distinguishes room entities from players and
    /// commands on this one entity type.
    /// </summary>
    public bool isRoom {
        get { return HasComponent(RummyComponentsLookup.Room); }
        set {
            // An unchanged value leaves the slot untouched.
            if (value != isRoom) {
                var index = RummyComponentsLookup.Room;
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
    /// Holds an Sfs2X RoomVariable by reference.
    /// </summary>
    public RoomVariableComponent roomVariable { get { return (RoomVariableComponent)GetComponent(RummyComponentsLookup.RoomVariable); } }
    public bool hasRoomVariable { get { return HasComponent(RummyComponentsLookup.RoomVariable); } }

    /// <summary>
    /// Throws if a room variable is already stored.
    /// </summary>
    public void AddRoomVariable(RoomVariable newValue) {
        var index = RummyComponentsLookup.RoomVariable;
        var component = (RoomVariableComponent)CreateComponent(index, typeof(RoomVariableComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored variable or adds it to an empty slot.
    /// </summary>
    public void ReplaceRoomVariable(RoomVariable newValue) {
        var index = RummyComponentsLookup.RoomVariable;
        var component = (RoomVariableComponent)CreateComponent(index, typeof(RoomVariableComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRoomVariable() {
        RemoveComponent(RummyComponentsLookup.RoomVariable);
    }

    /// <summary>
    /// Holder of listeners for DistributeCard on any entity; reading it while empty throws.
    /// </summary>
    public RummyAnyDistributeCardListenerComponent rummyAnyDistributeCardListener { get { return (RummyAnyDistributeCardListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyDistributeCardListener); } }
    public bool hasRummyAnyDistributeCardListener { get { return HasComponent(RummyComponentsLookup.RummyAnyDistributeCardListener); } }

    /// <summary>
    /// Stores the given list by reference and throws when a holder already exists.
    /// </summary>
    public void AddRummyAnyDistributeCardListener(System.Collections.Generic.List<IRummyAnyDistributeCardListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyDistributeCardListener;
        var component = (RummyAnyDistributeCardListenerComponent)CreateComponent(index, typeof(RummyAnyDistributeCardListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyDistributeCardListener(System.Collections.Generic.List<IRummyAnyDistributeCardListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyDistributeCardListener;
        var component = (RummyAnyDistributeCardListenerComponent)CreateComponent(index, typeof(RummyAnyDistributeCardListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyDistributeCardListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyDistributeCardListener);
    }

    /// <summary>
    /// First call creates both list and slot; later calls extend the same list, and Replace
    /// announces each addition. Example: after adding d1 and d2, the holder has [d1, d2] and has
    /// raised two events.
    /// </summary>
    public void AddRummyAnyDistributeCardListener(IRummyAnyDistributeCardListener value) {
        var listeners = hasRummyAnyDistributeCardListener
            ? rummyAnyDistributeCardListener.value
            : new System.Collections.Generic.List<IRummyAnyDistributeCardListener>();
        listeners.Add(value);
        ReplaceRummyAnyDistributeCardListener(listeners);
    }

    /// <summary>
    /// Throws when the holder is missing. Only the first copy of a duplicated listener goes per
    /// call: [d1, d1] minus d1 leaves [d1].
    /// </summary>
    public void RemoveRummyAnyDistributeCardListener(IRummyAnyDistributeCardListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyDistributeCardListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyDistributeCardListener();
        } else {
            ReplaceRummyAnyDistributeCardListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for GameOver on any entity; the getter throws when empty.
    /// </summary>
    public RummyAnyGameOverListenerComponent rummyAnyGameOverListener { get { return (RummyAnyGameOverListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyGameOverListener); } }
    public bool hasRummyAnyGameOverListener { get { return HasComponent(RummyComponentsLookup.RummyAnyGameOverListener); } }

    /// <summary>
    /// Adds a ready-made list and throws if a holder is present.
    /// </summary>
    public void AddRummyAnyGameOverListener(System.Collections.Generic.List<IRummyAnyGameOverListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyGameOverListener;
        var component = (RummyAnyGameOverListenerComponent)CreateComponent(index, typeof(RummyAnyGameOverListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyGameOverListener(System.Collections.Generic.List<IRummyAnyGameOverListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyGameOverListener;
        var component = (RummyAnyGameOverListenerComponent)CreateComponent(index, typeof(RummyAnyGameOverListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyGameOverListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyGameOverListener);
    }

    /// <summary>
    /// Appends one game-over listener, reusing the stored list when hasRummyAnyGameOverListener is
    /// true, then calls Replace so the slot raises an event.
    /// </summary>
    public void AddRummyAnyGameOverListener(IRummyAnyGameOverListener value) {
        var listeners = hasRummyAnyGameOverListener
            ? rummyAnyGameOverListener.value
            : new System.Collections.Generic.List<IRummyAnyGameOverListener>();
        listeners.Add(value);
        ReplaceRummyAnyGameOverListener(listeners);
    }

    /// <summary>
    /// Example: [g1] minus g1 leaves an empty list, which removes the slot by default; passing
    /// false keeps an empty holder.
    /// </summary>
    public void RemoveRummyAnyGameOverListener(IRummyAnyGameOverListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyGameOverListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyGameOverListener();
        } else {
            ReplaceRummyAnyGameOverListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for GameState changes on any entity.
    /// </summary>
    public RummyAnyGameStateListenerComponent rummyAnyGameStateListener { get { return (RummyAnyGameStateListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyGameStateListener); } }
    public bool hasRummyAnyGameStateListener { get { return HasComponent(RummyComponentsLookup.RummyAnyGameStateListener); } }

    /// <summary>
    /// Stores the list as given; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnyGameStateListener(System.Collections.Generic.List<IRummyAnyGameStateListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyGameStateListener;
        var component = (RummyAnyGameStateListenerComponent)CreateComponent(index, typeof(RummyAnyGameStateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyGameStateListener(System.Collections.Generic.List<IRummyAnyGameStateListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyGameStateListener;
        var component = (RummyAnyGameStateListenerComponent)CreateComponent(index, typeof(RummyAnyGameStateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyGameStateListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyGameStateListener);
    }

    /// <summary>
    /// Adds one state listener to the stored list, or to a new one on first use, then replaces the
    /// holder.
    /// </summary>
    public void AddRummyAnyGameStateListener(IRummyAnyGameStateListener value) {
        var listeners = hasRummyAnyGameStateListener
            ? rummyAnyGameStateListener.value
            : new System.Collections.Generic.List<IRummyAnyGameStateListener>();
        listeners.Add(value);
        ReplaceRummyAnyGameStateListener(listeners);
    }

    /// <summary>
    /// Reads the holder unguarded, so it throws before any listener was added. A listener that is
    /// not in the list is simply not found, yet the holder is still replaced.
    /// </summary>
    public void RemoveRummyAnyGameStateListener(IRummyAnyGameStateListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyGameStateListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyGameStateListener();
        } else {
            ReplaceRummyAnyGameStateListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for HandId changes on any entity.
    /// </summary>
    public RummyAnyHandIdListenerComponent rummyAnyHandIdListener { get { return (RummyAnyHandIdListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyHandIdListener); } }
    public bool hasRummyAnyHandIdListener { get { return HasComponent(RummyComponentsLookup.RummyAnyHandIdListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnyHandIdListener(System.Collections.Generic.List<IRummyAnyHandIdListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyHandIdListener;
        var component = (RummyAnyHandIdListenerComponent)CreateComponent(index, typeof(RummyAnyHandIdListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyHandIdListener(System.Collections.Generic.List<IRummyAnyHandIdListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyHandIdListener;
        var component = (RummyAnyHandIdListenerComponent)CreateComponent(index, typeof(RummyAnyHandIdListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyHandIdListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyHandIdListener);
    }

    /// <summary>
    /// Appends one hand-id listener and replaces the holder so the change is visible to anything
    /// watching this slot.
    /// </summary>
    public void AddRummyAnyHandIdListener(IRummyAnyHandIdListener value) {
        var listeners = hasRummyAnyHandIdListener
            ? rummyAnyHandIdListener.value
            : new System.Collections.Generic.List<IRummyAnyHandIdListener>();
        listeners.Add(value);
        ReplaceRummyAnyHandIdListener(listeners);
    }

    /// <summary>
    /// Removing the last hand-id listener removes the slot unless removeComponentWhenEmpty is
    /// false.
    /// </summary>
    public void RemoveRummyAnyHandIdListener(IRummyAnyHandIdListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyHandIdListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyHandIdListener();
        } else {
            ReplaceRummyAnyHandIdListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for PlayerSitOut on any entity.
    /// </summary>
    public RummyAnyPlayerSitOutListenerComponent rummyAnyPlayerSitOutListener { get { return (RummyAnyPlayerSitOutListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyPlayerSitOutListener); } }
    public bool hasRummyAnyPlayerSitOutListener { get { return HasComponent(RummyComponentsLookup.RummyAnyPlayerSitOutListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnyPlayerSitOutListener(System.Collections.Generic.List<IRummyAnyPlayerSitOutListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyPlayerSitOutListener;
        var component = (RummyAnyPlayerSitOutListenerComponent)CreateComponent(index, typeof(RummyAnyPlayerSitOutListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyPlayerSitOutListener(System.Collections.Generic.List<IRummyAnyPlayerSitOutListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyPlayerSitOutListener;
        var component = (RummyAnyPlayerSitOutListenerComponent)CreateComponent(index, typeof(RummyAnyPlayerSitOutListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyPlayerSitOutListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyPlayerSitOutListener);
    }

    /// <summary>
    /// Adds one sit-out listener. A fresh list is made only when the slot is empty; otherwise the
    /// existing list is extended in place.
    /// </summary>
    public void AddRummyAnyPlayerSitOutListener(IRummyAnyPlayerSitOutListener value) {
        var listeners = hasRummyAnyPlayerSitOutListener
            ? rummyAnyPlayerSitOutListener.value
            : new System.Collections.Generic.List<IRummyAnyPlayerSitOutListener>();
        listeners.Add(value);
        ReplaceRummyAnyPlayerSitOutListener(listeners);
    }

    /// <summary>
    /// Example: [s1, s2] minus s2 gives [s1] and a replace event; minus s1 then empties the list
    /// and removes the slot.
    /// </summary>
    public void RemoveRummyAnyPlayerSitOutListener(IRummyAnyPlayerSitOutListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyPlayerSitOutListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyPlayerSitOutListener();
        } else {
            ReplaceRummyAnyPlayerSitOutListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for ResetGame on any entity.
    /// </summary>
    public RummyAnyResetGameListenerComponent rummyAnyResetGameListener { get { return (RummyAnyResetGameListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyResetGameListener); } }
    public bool hasRummyAnyResetGameListener { get { return HasComponent(RummyComponentsLookup.RummyAnyResetGameListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnyResetGameListener(System.Collections.Generic.List<IRummyAnyResetGameListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyResetGameListener;
        var component = (RummyAnyResetGameListenerComponent)CreateComponent(index, typeof(RummyAnyResetGameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyResetGameListener(System.Collections.Generic.List<IRummyAnyResetGameListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyResetGameListener;
        var component = (RummyAnyResetGameListenerComponent)CreateComponent(index, typeof(RummyAnyResetGameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyResetGameListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyResetGameListener);
    }

    /// <summary>
    /// Appends one reset listener and replaces the holder, adding it on first use.
    /// </summary>
    public void AddRummyAnyResetGameListener(IRummyAnyResetGameListener value) {
        var listeners = hasRummyAnyResetGameListener
            ? rummyAnyResetGameListener.value
            : new System.Collections.Generic.List<IRummyAnyResetGameListener>();
        listeners.Add(value);
        ReplaceRummyAnyResetGameListener(listeners);
    }

    /// <summary>
    /// Throws when no reset listeners were ever added; otherwise removes the first match and keeps
    /// or drops the slot as the flag says.
    /// </summary>
    public void RemoveRummyAnyResetGameListener(IRummyAnyResetGameListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyResetGameListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyResetGameListener();
        } else {
            ReplaceRummyAnyResetGameListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for RoomBoot changes on any entity.
    /// </summary>
    public RummyAnyRoomBootListenerComponent rummyAnyRoomBootListener { get { return (RummyAnyRoomBootListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyRoomBootListener); } }
    public bool hasRummyAnyRoomBootListener { get { return HasComponent(RummyComponentsLookup.RummyAnyRoomBootListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnyRoomBootListener(System.Collections.Generic.List<IRummyAnyRoomBootListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyRoomBootListener;
        var component = (RummyAnyRoomBootListenerComponent)CreateComponent(index, typeof(RummyAnyRoomBootListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyRoomBootListener(System.Collections.Generic.List<IRummyAnyRoomBootListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyRoomBootListener;
        var component = (RummyAnyRoomBootListenerComponent)CreateComponent(index, typeof(RummyAnyRoomBootListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyRoomBootListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyRoomBootListener);
    }

    /// <summary>
    /// Adds one boot listener, reusing the stored list when present, then calls Replace.
    /// </summary>
    public void AddRummyAnyRoomBootListener(IRummyAnyRoomBootListener value) {
        var listeners = hasRummyAnyRoomBootListener
            ? rummyAnyRoomBootListener.value
            : new System.Collections.Generic.List<IRummyAnyRoomBootListener>();
        listeners.Add(value);
        ReplaceRummyAnyRoomBootListener(listeners);
    }

    /// <summary>
    /// The holder is replaced even when the listener was not in the list, so a remove of an unknown
    /// listener still raises an event.
    /// </summary>
    public void RemoveRummyAnyRoomBootListener(IRummyAnyRoomBootListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyRoomBootListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyRoomBootListener();
        } else {
            ReplaceRummyAnyRoomBootListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for Slot changes on any entity.
    /// </summary>
    public RummyAnySlotListenerComponent rummyAnySlotListener { get { return (RummyAnySlotListenerComponent)GetComponent(RummyComponentsLookup.RummyAnySlotListener); } }
    public bool hasRummyAnySlotListener { get { return HasComponent(RummyComponentsLookup.RummyAnySlotListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnySlotListener(System.Collections.Generic.List<IRummyAnySlotListener> newValue) {
        var index = RummyComponentsLookup.RummyAnySlotListener;
        var component = (RummyAnySlotListenerComponent)CreateComponent(index, typeof(RummyAnySlotListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnySlotListener(System.Collections.Generic.List<IRummyAnySlotListener> newValue) {
        var index = RummyComponentsLookup.RummyAnySlotListener;
        var component = (RummyAnySlotListenerComponent)CreateComponent(index, typeof(RummyAnySlotListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnySlotListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnySlotListener);
    }

    /// <summary>
    /// Appends one slot listener; duplicates are kept, so one object registered twice appears
    /// twice.
    /// </summary>
    public void AddRummyAnySlotListener(IRummyAnySlotListener value) {
        var listeners = hasRummyAnySlotListener
            ? rummyAnySlotListener.value
            : new System.Collections.Generic.List<IRummyAnySlotListener>();
        listeners.Add(value);
        ReplaceRummyAnySlotListener(listeners);
    }

    /// <summary>
    /// Removing the last slot listener drops the slot unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveRummyAnySlotListener(IRummyAnySlotListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnySlotListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnySlotListener();
        } else {
            ReplaceRummyAnySlotListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for StartCountDown on any entity.
    /// </summary>
    public RummyAnyStartCountDownListenerComponent rummyAnyStartCountDownListener { get { return (RummyAnyStartCountDownListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyStartCountDownListener); } }
    public bool hasRummyAnyStartCountDownListener { get { return HasComponent(RummyComponentsLookup.RummyAnyStartCountDownListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnyStartCountDownListener(System.Collections.Generic.List<IRummyAnyStartCountDownListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyStartCountDownListener;
        var component = (RummyAnyStartCountDownListenerComponent)CreateComponent(index, typeof(RummyAnyStartCountDownListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyStartCountDownListener(System.Collections.Generic.List<IRummyAnyStartCountDownListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyStartCountDownListener;
        var component = (RummyAnyStartCountDownListenerComponent)CreateComponent(index, typeof(RummyAnyStartCountDownListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyStartCountDownListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyStartCountDownListener);
    }

    /// <summary>
    /// Adds one countdown listener to the stored or a new list, then replaces the holder.
    /// </summary>
    public void AddRummyAnyStartCountDownListener(IRummyAnyStartCountDownListener value) {
        var listeners = hasRummyAnyStartCountDownListener
            ? rummyAnyStartCountDownListener.value
            : new System.Collections.Generic.List<IRummyAnyStartCountDownListener>();
        listeners.Add(value);
        ReplaceRummyAnyStartCountDownListener(listeners);
    }

    /// <summary>
    /// Throws when the holder is absent; otherwise removes the first match and replaces or removes
    /// the slot.
    /// </summary>
    public void RemoveRummyAnyStartCountDownListener(IRummyAnyStartCountDownListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyStartCountDownListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyStartCountDownListener();
        } else {
            ReplaceRummyAnyStartCountDownListener(listeners);
        }
    }

    /// <summary>
    /// Holder of listeners for Time on any entity.
    /// </summary>
    public RummyAnyTimeListenerComponent rummyAnyTimeListener { get { return (RummyAnyTimeListenerComponent)GetComponent(RummyComponentsLookup.RummyAnyTimeListener); } }
    public bool hasRummyAnyTimeListener { get { return HasComponent(RummyComponentsLookup.RummyAnyTimeListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyAnyTimeListener(System.Collections.Generic.List<IRummyAnyTimeListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyTimeListener;
        var component = (RummyAnyTimeListenerComponent)CreateComponent(index, typeof(RummyAnyTimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyAnyTimeListener(System.Collections.Generic.List<IRummyAnyTimeListener> newValue) {
        var index = RummyComponentsLookup.RummyAnyTimeListener;
        var component = (RummyAnyTimeListenerComponent)CreateComponent(index, typeof(RummyAnyTimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyAnyTimeListener() {
        RemoveComponent(RummyComponentsLookup.RummyAnyTimeListener);
    }

    /// <summary>
    /// Appends one time listener and replaces the holder so the slot raises an event.
    /// </summary>
    public void AddRummyAnyTimeListener(IRummyAnyTimeListener value) {
        var listeners = hasRummyAnyTimeListener
            ? rummyAnyTimeListener.value
            : new System.Collections.Generic.List<IRummyAnyTimeListener>();
        listeners.Add(value);
        ReplaceRummyAnyTimeListener(listeners);
    }

    /// <summary>
    /// Example: [t1] minus t1 with false passed keeps an empty holder, so hasRummyAnyTimeListener
    /// stays true.
    /// </summary>
    public void RemoveRummyAnyTimeListener(IRummyAnyTimeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyAnyTimeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyAnyTimeListener();
        } else {
            ReplaceRummyAnyTimeListener(listeners);
        }
    }

    /// <summary>
    /// Holds a Rummy.RummyConfigs reference; the getter throws when none is stored.
    /// </summary>
    public RummyConfigsComponent rummyConfigs { get { return (RummyConfigsComponent)GetComponent(RummyComponentsLookup.RummyConfigs); } }
    public bool hasRummyConfigs { get { return HasComponent(RummyComponentsLookup.RummyConfigs); } }

    /// <summary>
    /// Attaches the configs object by reference and throws if one is already attached.
    /// </summary>
    public void AddRummyConfigs(Rummy.RummyConfigs newValue) {
        var index = RummyComponentsLookup.RummyConfigs;
        var component = (RummyConfigsComponent)CreateComponent(index, typeof(RummyConfigsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the configs reference or adds it on an empty slot.
    /// </summary>
    public void ReplaceRummyConfigs(Rummy.RummyConfigs newValue) {
        var index = RummyComponentsLookup.RummyConfigs;
        var component = (RummyConfigsComponent)CreateComponent(index, typeof(RummyConfigsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyConfigs() {
        RemoveComponent(RummyComponentsLookup.RummyConfigs);
    }

    /// <summary>
    /// Per-entity listeners for PlayerCards changes; reading it while empty throws.
    /// </summary>
    public RummyPlayerCardsListenerComponent rummyPlayerCardsListener { get { return (RummyPlayerCardsListenerComponent)GetComponent(RummyComponentsLookup.RummyPlayerCardsListener); } }
    public bool hasRummyPlayerCardsListener { get { return HasComponent(RummyComponentsLookup.RummyPlayerCardsListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyPlayerCardsListener(System.Collections.Generic.List<IRummyPlayerCardsListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerCardsListener;
        var component = (RummyPlayerCardsListenerComponent)CreateComponent(index, typeof(RummyPlayerCardsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyPlayerCardsListener(System.Collections.Generic.List<IRummyPlayerCardsListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerCardsListener;
        var component = (RummyPlayerCardsListenerComponent)CreateComponent(index, typeof(RummyPlayerCardsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyPlayerCardsListener() {
        RemoveComponent(RummyComponentsLookup.RummyPlayerCardsListener);
    }

    /// <summary>
    /// Registers one card listener on this entity, creating the list on first use and replacing the
    /// holder each time.
    /// </summary>
    public void AddRummyPlayerCardsListener(IRummyPlayerCardsListener value) {
        var listeners = hasRummyPlayerCardsListener
            ? rummyPlayerCardsListener.value
            : new System.Collections.Generic.List<IRummyPlayerCardsListener>();
        listeners.Add(value);
        ReplaceRummyPlayerCardsListener(listeners);
    }

    /// <summary>
    /// Removes the first match of the listener; an emptied list removes the slot by default.
    /// </summary>
    public void RemoveRummyPlayerCardsListener(IRummyPlayerCardsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyPlayerCardsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyPlayerCardsListener();
        } else {
            ReplaceRummyPlayerCardsListener(listeners);
        }
    }

    /// <summary>
    /// Per-entity listeners for PlayerChips changes.
    /// </summary>
    public RummyPlayerChipsListenerComponent rummyPlayerChipsListener { get { return (RummyPlayerChipsListenerComponent)GetComponent(RummyComponentsLookup.RummyPlayerChipsListener); } }
    public bool hasRummyPlayerChipsListener { get { return HasComponent(RummyComponentsLookup.RummyPlayerChipsListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyPlayerChipsListener(System.Collections.Generic.List<IRummyPlayerChipsListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerChipsListener;
        var component = (RummyPlayerChipsListenerComponent)CreateComponent(index, typeof(RummyPlayerChipsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyPlayerChipsListener(System.Collections.Generic.List<IRummyPlayerChipsListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerChipsListener;
        var component = (RummyPlayerChipsListenerComponent)CreateComponent(index, typeof(RummyPlayerChipsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyPlayerChipsListener() {
        RemoveComponent(RummyComponentsLookup.RummyPlayerChipsListener);
    }

    /// <summary>
    /// Adds one chips listener to the stored list, or to a new one when hasRummyPlayerChipsListener
    /// is false.
    /// </summary>
    public void AddRummyPlayerChipsListener(IRummyPlayerChipsListener value) {
        var listeners = hasRummyPlayerChipsListener
            ? rummyPlayerChipsListener.value
            : new System.Collections.Generic.List<IRummyPlayerChipsListener>();
        listeners.Add(value);
        ReplaceRummyPlayerChipsListener(listeners);
    }

    /// <summary>
    /// Throws when this entity has no chips listeners; otherwise removes and replaces or drops the
    /// slot.
    /// </summary>
    public void RemoveRummyPlayerChipsListener(IRummyPlayerChipsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyPlayerChipsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyPlayerChipsListener();
        } else {
            ReplaceRummyPlayerChipsListener(listeners);
        }
    }

    /// <summary>
    /// Per-entity listeners for PlayerLastAction changes.
    /// </summary>
    public RummyPlayerLastActionListenerComponent rummyPlayerLastActionListener { get { return (RummyPlayerLastActionListenerComponent)GetComponent(RummyComponentsLookup.RummyPlayerLastActionListener); } }
    public bool hasRummyPlayerLastActionListener { get { return HasComponent(RummyComponentsLookup.RummyPlayerLastActionListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyPlayerLastActionListener(System.Collections.Generic.List<IRummyPlayerLastActionListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerLastActionListener;
        var component = (RummyPlayerLastActionListenerComponent)CreateComponent(index, typeof(RummyPlayerLastActionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyPlayerLastActionListener(System.Collections.Generic.List<IRummyPlayerLastActionListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerLastActionListener;
        var component = (RummyPlayerLastActionListenerComponent)CreateComponent(index, typeof(RummyPlayerLastActionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyPlayerLastActionListener() {
        RemoveComponent(RummyComponentsLookup.RummyPlayerLastActionListener);
    }

    /// <summary>
    /// Appends one last-action listener and replaces the holder.
    /// </summary>
    public void AddRummyPlayerLastActionListener(IRummyPlayerLastActionListener value) {
        var listeners = hasRummyPlayerLastActionListener
            ? rummyPlayerLastActionListener.value
            : new System.Collections.Generic.List<IRummyPlayerLastActionListener>();
        listeners.Add(value);
        ReplaceRummyPlayerLastActionListener(listeners);
    }

    /// <summary>
    /// Example: [l1, l2] minus l1 leaves [l2] with a replace event; the slot survives because the
    /// list is not empty.
    /// </summary>
    public void RemoveRummyPlayerLastActionListener(IRummyPlayerLastActionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyPlayerLastActionListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyPlayerLastActionListener();
        } else {
            ReplaceRummyPlayerLastActionListener(listeners);
        }
    }

    /// <summary>
    /// Per-entity listeners for PlayerName changes.
    /// </summary>
    public RummyPlayerNameListenerComponent rummyPlayerNameListener { get { return (RummyPlayerNameListenerComponent)GetComponent(RummyComponentsLookup.RummyPlayerNameListener); } }
    public bool hasRummyPlayerNameListener { get { return HasComponent(RummyComponentsLookup.RummyPlayerNameListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyPlayerNameListener(System.Collections.Generic.List<IRummyPlayerNameListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerNameListener;
        var component = (RummyPlayerNameListenerComponent)CreateComponent(index, typeof(RummyPlayerNameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyPlayerNameListener(System.Collections.Generic.List<IRummyPlayerNameListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerNameListener;
        var component = (RummyPlayerNameListenerComponent)CreateComponent(index, typeof(RummyPlayerNameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyPlayerNameListener() {
        RemoveComponent(RummyComponentsLookup.RummyPlayerNameListener);
    }

    /// <summary>
    /// Adds one name listener, reusing the current list when present.
    /// </summary>
    public void AddRummyPlayerNameListener(IRummyPlayerNameListener value) {
        var listeners = hasRummyPlayerNameListener
            ? rummyPlayerNameListener.value
            : new System.Collections.Generic.List<IRummyPlayerNameListener>();
        listeners.Add(value);
        ReplaceRummyPlayerNameListener(listeners);
    }

    /// <summary>
    /// Removing the final name listener removes the holder unless the flag is false.
    /// </summary>
    public void RemoveRummyPlayerNameListener(IRummyPlayerNameListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyPlayerNameListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyPlayerNameListener();
        } else {
            ReplaceRummyPlayerNameListener(listeners);
        }
    }

    /// <summary>
    /// Per-entity listeners for the PlayerPack marker.
    /// </summary>
    public RummyPlayerPackListenerComponent rummyPlayerPackListener { get { return (RummyPlayerPackListenerComponent)GetComponent(RummyComponentsLookup.RummyPlayerPackListener); } }
    public bool hasRummyPlayerPackListener { get { return HasComponent(RummyComponentsLookup.RummyPlayerPackListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyPlayerPackListener(System.Collections.Generic.List<IRummyPlayerPackListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerPackListener;
        var component = (RummyPlayerPackListenerComponent)CreateComponent(index, typeof(RummyPlayerPackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyPlayerPackListener(System.Collections.Generic.List<IRummyPlayerPackListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerPackListener;
        var component = (RummyPlayerPackListenerComponent)CreateComponent(index, typeof(RummyPlayerPackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyPlayerPackListener() {
        RemoveComponent(RummyComponentsLookup.RummyPlayerPackListener);
    }

    /// <summary>
    /// Appends one pack listener and replaces the holder, creating it on first use.
    /// </summary>
    public void AddRummyPlayerPackListener(IRummyPlayerPackListener value) {
        var listeners = hasRummyPlayerPackListener
            ? rummyPlayerPackListener.value
            : new System.Collections.Generic.List<IRummyPlayerPackListener>();
        listeners.Add(value);
        ReplaceRummyPlayerPackListener(listeners);
    }

    /// <summary>
    /// Throws with no holder present; otherwise drops the first match and keeps or removes the
    /// slot.
    /// </summary>
    public void RemoveRummyPlayerPackListener(IRummyPlayerPackListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyPlayerPackListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyPlayerPackListener();
        } else {
            ReplaceRummyPlayerPackListener(listeners);
        }
    }

    /// <summary>
    /// Per-entity listeners for PlayerProfilePic changes.
    /// </summary>
    public RummyPlayerProfilePicListenerComponent rummyPlayerProfilePicListener { get { return (RummyPlayerProfilePicListenerComponent)GetComponent(RummyComponentsLookup.RummyPlayerProfilePicListener); } }
    public bool hasRummyPlayerProfilePicListener { get { return HasComponent(RummyComponentsLookup.RummyPlayerProfilePicListener); } }

    /// <summary>
    /// Stores the list by reference; throws if a holder already exists.
    /// </summary>
    public void AddRummyPlayerProfilePicListener(System.Collections.Generic.List<IRummyPlayerProfilePicListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerProfilePicListener;
        var component = (RummyPlayerProfilePicListenerComponent)CreateComponent(index, typeof(RummyPlayerProfilePicListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRummyPlayerProfilePicListener(System.Collections.Generic.List<IRummyPlayerProfilePicListener> newValue) {
        var index = RummyComponentsLookup.RummyPlayerProfilePicListener;
        var component = (RummyPlayerProfilePicListenerComponent)CreateComponent(index, typeof(RummyPlayerProfilePicListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRummyPlayerProfilePicListener() {
        RemoveComponent(RummyComponentsLookup.RummyPlayerProfilePicListener);
    }

    /// <summary>
    /// Adds one picture listener to the stored or a fresh list, then calls Replace.
    /// </summary>
    public void AddRummyPlayerProfilePicListener(IRummyPlayerProfilePicListener value) {
        var listeners = hasRummyPlayerProfilePicListener
            ? rummyPlayerProfilePicListener.value
            : new System.Collections.Generic.List<IRummyPlayerProfilePicListener>();
        listeners.Add(value);
        ReplaceRummyPlayerProfilePicListener(listeners);
    }

    /// <summary>
    /// Example: removing a listener twice when it was added once leaves the list unchanged on the
    /// second call but still replaces the holder.
    /// </summary>
    public void RemoveRummyPlayerProfilePicListener(IRummyPlayerProfilePicListener value, bool removeComponentWhenEmpty = true) {
        var listeners = rummyPlayerProfilePicListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveRummyPlayerProfilePicListener();
        } else {
            ReplaceRummyPlayerProfilePicListener(listeners);
        }
    }

    /// <summary>
    /// Selected CardView list in a Unique Rummy component; the getter returns the live list, not a
    /// copy.
    /// </summary>
    public Rummy.SelectedCardsComponent selectedCards { get { return (Rummy.SelectedCardsComponent)GetComponent(RummyComponentsLookup.SelectedCards); } }
    public bool hasSelectedCards { get { return HasComponent(RummyComponentsLookup.SelectedCards); } }

    /// <summary>
    /// Stores the caller's list by reference and throws if a selection is already present.
    /// </summary>
    public void AddSelectedCards(System.Collections.Generic.List<Rummy.CardView> newValue) {
        var index = RummyComponentsLookup.SelectedCards;
        var component = (Rummy.SelectedCardsComponent)CreateComponent(index, typeof(Rummy.SelectedCardsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing, even with the same list object after editing it, raises the replace event that
    /// in-place edits do not.
    /// </summary>
    public void ReplaceSelectedCards(System.Collections.Generic.List<Rummy.CardView> newValue) {
        var index = RummyComponentsLookup.SelectedCards;
        var component = (Rummy.SelectedCardsComponent)CreateComponent(index, typeof(Rummy.SelectedCardsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSelectedCards() {
        RemoveComponent(RummyComponentsLookup.SelectedCards);
    }

    /// <summary>
    /// Integer seat number, with listeners in RummyAnySlotListener, separate from MySlot.
    /// </summary>
    public SlotComponent slot { get { return (SlotComponent)GetComponent(RummyComponentsLookup.Slot); } }
    public bool hasSlot { get { return HasComponent(RummyComponentsLookup.Slot); } }

    /// <summary>
    /// Throws if a slot number is already stored.
    /// </summary>
    public void AddSlot(int newValue) {
        var index = RummyComponentsLookup.Slot;
        var component = (SlotComponent)CreateComponent(index, typeof(SlotComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the slot number or adds it to an empty slot.
    /// </summary>
    public void ReplaceSlot(int newValue) {
        var index = RummyComponentsLookup.Slot;
        var component = (SlotComponent)CreateComponent(index, typeof(SlotComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSlot() {
        RemoveComponent(RummyComponentsLookup.Slot);
    }

    /// <summary>
    /// Integer countdown value, with listeners in RummyAnyStartCountDownListener; nothing here
    /// decrements it.
    /// </summary>
    public StartCountDownComponent startCountDown { get { return (StartCountDownComponent)GetComponent(RummyComponentsLookup.StartCountDown); } }
    public bool hasStartCountDown { get { return HasComponent(RummyComponentsLookup.StartCountDown); } }

    /// <summary>
    /// Throws if a countdown is already stored.
    /// </summary>
    public void AddStartCountDown(int newValue) {
        var index = RummyComponentsLookup.StartCountDown;
        var component = (StartCountDownComponent)CreateComponent(index, typeof(StartCountDownComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each tick a caller wants seen must go through this method, because it raises one replace
    /// event per call.
    /// </summary>
    public void ReplaceStartCountDown(int newValue) {
        var index = RummyComponentsLookup.StartCountDown;
        var component = (StartCountDownComponent)CreateComponent(index, typeof(StartCountDownComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveStartCountDown() {
        RemoveComponent(RummyComponentsLookup.StartCountDown);
    }

    /// <summary>
    /// Command with PlayerId, From and Card strings; the getter throws when none is pending.
    /// </summary>
    public Rummy.TakeCardCommandComponent takeCardCommand { get { return (Rummy.TakeCardCommandComponent)GetComponent(RummyComponentsLookup.TakeCardCommand); } }
    public bool hasTakeCardCommand { get { return HasComponent(RummyComponentsLookup.TakeCardCommand); } }

    /// <summary>
    /// Sets all three strings before AddComponent, so a reaction to the add sees a full command.
    /// Throws if one is already pending.
    /// </summary>
    public void AddTakeCardCommand(string newPlayerId, string newFrom, string newCard) {
        var index = RummyComponentsLookup.TakeCardCommand;
        var component = (Rummy.TakeCardCommandComponent)CreateComponent(index, typeof(Rummy.TakeCardCommandComponent));
        component.PlayerId = newPlayerId;
        component.From = newFrom;
        component.Card = newCard;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all three fields in a new holder; a second take command replaces the first rather
    /// than queuing.
    /// </summary>
    public void ReplaceTakeCardCommand(string newPlayerId, string newFrom, string newCard) {
        var index = RummyComponentsLookup.TakeCardCommand;
        var component = (Rummy.TakeCardCommandComponent)CreateComponent(index, typeof(Rummy.TakeCardCommandComponent));
        component.PlayerId = newPlayerId;
        component.From = newFrom;
        component.Card = newCard;
        ReplaceComponent(index, component);
    }

    public void RemoveTakeCardCommand() {
        RemoveComponent(RummyComponentsLookup.TakeCardCommand);
    }

    /// <summary>
    /// Integer time value, with listeners in RummyAnyTimeListener.
    /// </summary>
    public TimeComponent time { get { return (TimeComponent)GetComponent(RummyComponentsLookup.Time); } }
    public bool hasTime { get { return HasComponent(RummyComponentsLookup.Time); } }

    /// <summary>
    /// Throws if a time is already stored.
    /// </summary>
    public void AddTime(int newValue) {
        var index = RummyComponentsLookup.Time;
        var component = (TimeComponent)CreateComponent(index, typeof(TimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the time or adds it; every call raises an event, even with an unchanged number.
    /// </summary>
    public void ReplaceTime(int newValue) {
        var index = RummyComponentsLookup.Time;
        var component = (TimeComponent)CreateComponent(index, typeof(TimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTime() {
        RemoveComponent(RummyComponentsLookup.Time);
    }

    /// <summary>
    /// Shared marker for TurnArrangeCards, a Rummy-namespace component with no fields.
    /// </summary>
    static readonly Rummy.TurnArrangeCardsComponent turnArrangeCardsComponent = new Rummy.TurnArrangeCardsComponent();

    /// <summary>
    /// Presence of TurnArrangeCards is the flag, added and removed by assignment.
    /// </summary>
    public bool isTurnArrangeCards {
        get { return HasComponent(RummyComponentsLookup.TurnArrangeCards); }
        set {
            // An unchanged value skips both AddComponent and RemoveComponent.
            if (value != isTurnArrangeCards) {
                var index = RummyComponentsLookup.TurnArrangeCards;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : turnArrangeCardsComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Integer turn time held separately from Time.
    /// </summary>
    public TurnTimeComponent turnTime { get { return (TurnTimeComponent)GetComponent(RummyComponentsLookup.TurnTime); } }
    public bool hasTurnTime { get { return HasComponent(RummyComponentsLookup.TurnTime); } }

    /// <summary>
    /// Throws if a turn time is already stored.
    /// </summary>
    public void AddTurnTime(int newValue) {
        var index = RummyComponentsLookup.TurnTime;
        var component = (TurnTimeComponent)CreateComponent(index, typeof(TurnTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the turn time or adds it to an empty slot.
    /// </summary>
    public void ReplaceTurnTime(int newValue) {
        var index = RummyComponentsLookup.TurnTime;
        var component = (TurnTimeComponent)CreateComponent(index, typeof(TurnTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTurnTime() {
        RemoveComponent(RummyComponentsLookup.TurnTime);
    }

    /// <summary>
    /// Integer view index; the getter throws when absent.
    /// </summary>
    public ViewIndexComponent viewIndex { get { return (ViewIndexComponent)GetComponent(RummyComponentsLookup.ViewIndex); } }
    public bool hasViewIndex { get { return HasComponent(RummyComponentsLookup.ViewIndex); } }

    /// <summary>
    /// Throws if a view index is already set.
    /// </summary>
    public void AddViewIndex(int newValue) {
        var index = RummyComponentsLookup.ViewIndex;
        var component = (ViewIndexComponent)CreateComponent(index, typeof(ViewIndexComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the index or adds it on first use.
    /// </summary>
    public void ReplaceViewIndex(int newValue) {
        var index = RummyComponentsLookup.ViewIndex;
        var component = (ViewIndexComponent)CreateComponent(index, typeof(ViewIndexComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveViewIndex() {
        RemoveComponent(RummyComponentsLookup.ViewIndex);
    }

    /// <summary>
    /// Shared marker for Winner.
    /// </summary>
    static readonly WinnerComponent winnerComponent = new WinnerComponent();

    /// <summary>
    /// True while Winner is present. Several entities may carry it at once, since nothing here
    /// clears it elsewhere.
    /// </summary>
    public bool isWinner {
        get { return HasComponent(RummyComponentsLookup.Winner); }
        set {
            // Equal values leave the slot alone, so marking an existing winner again adds nothing.
            if (value != isWinner) {
                var index = RummyComponentsLookup.Winner;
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

    /// <summary>
    /// Winning amount as a float in a Rummy-namespace component (field Value).
    /// </summary>
    public Rummy.WinningAmountComponent winningAmount { get { return (Rummy.WinningAmountComponent)GetComponent(RummyComponentsLookup.WinningAmount); } }
    public bool hasWinningAmount { get { return HasComponent(RummyComponentsLookup.WinningAmount); } }

    /// <summary>
    /// Throws if an amount is already stored on this entity.
    /// </summary>
    public void AddWinningAmount(float newValue) {
        var index = RummyComponentsLookup.WinningAmount;
        var component = (Rummy.WinningAmountComponent)CreateComponent(index, typeof(Rummy.WinningAmountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the amount or adds it through a single replace event.
    /// </summary>
    public void ReplaceWinningAmount(float newValue) {
        var index = RummyComponentsLookup.WinningAmount;
        var component = (Rummy.WinningAmountComponent)CreateComponent(index, typeof(Rummy.WinningAmountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no winning amount is stored.
    /// </summary>
    public void RemoveWinningAmount() {
        RemoveComponent(RummyComponentsLookup.WinningAmount);
    }
}
