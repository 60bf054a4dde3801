/// <summary>
/// Keeps all Rummy entities in an Entitas context and adds shortcuts for components meant to exist
/// at most once in it, such as the card set, spawn position, local slot, references, room flag,
/// configs and selected cards. Each such component is found through its group's GetSingleEntity,
/// which yields null when no entity has it, and that null drives every has and is check. Set
/// creates a fresh entity and refuses to make a second one, Replace updates the existing entity or
/// creates one, and Remove destroys the whole entity holding the component.
/// </summary>
public sealed class RummyContext : Entitas.Context<RummyEntity> {

    /// <summary>
    /// The base receives the component count, a first creation index of 0, the names and types from
    /// RummyComponentsLookup, a factory giving each entity its own SafeAERC reference counter, and
    /// a factory for new RummyEntity objects, which runs once per created entity.
    /// </summary>
    public RummyContext()
        : base(
            RummyComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Rummy",
                RummyComponentsLookup.componentNames,
                RummyComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new RummyEntity()
        ) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity carries Cards and throws when more than one
    /// does. hasCards and the accessors below all go through this property.
    /// </summary>
    public RummyEntity cardsEntity { get { return GetGroup(RummyMatcher.Cards).GetSingleEntity(); } }
    /// <summary>
    /// Reads from cardsEntity without a null check, so use it only after hasCards is true.
    /// </summary>
    public CardsComponent cards { get { return cardsEntity.cards; } }
    public bool hasCards { get { return cardsEntity != null; } }

    /// <summary>
    /// Calling SetCards twice without removing first throws on the second call and leaves the first
    /// entity as it was. The new entity gets only CardsComponent.
    /// </summary>
    public RummyEntity SetCards(Cards newValue) {
        if (hasCards) {
            throw new Entitas.EntitasException("Could not set Cards!\n" + this + " already has an entity with CardsComponent!",
                "You should check if the context already has a cardsEntity before setting it or use context.ReplaceCards().");
        }
        var entity = CreateEntity();
        entity.AddCards(newValue);
        return entity;
    }

    /// <summary>
    /// Never reaches the exception in SetCards, because it calls SetCards only after finding no
    /// entity. Otherwise it swaps the component on the existing entity.
    /// </summary>
    public void ReplaceCards(Cards newValue) {
        var entity = cardsEntity;
        if (entity == null) {
            entity = SetCards(newValue);
        } else {
            entity.ReplaceCards(newValue);
        }
    }

    /// <summary>
    /// Destroys the whole entity, not only its CardsComponent, so any other component on that
    /// entity goes with it. Call it only when hasCards is true, because a null cardsEntity cannot
    /// be destroyed.
    /// </summary>
    public void RemoveCards() {
        cardsEntity.Destroy();
    }

    /// <summary>
    /// Follows the same single-entity pattern as Cards, with a UnityEngine.Transform value.
    /// </summary>
    public RummyEntity cardSpawnPositionEntity { get { return GetGroup(RummyMatcher.CardSpawnPosition).GetSingleEntity(); } }
    public Rummy.CardSpawnPositionComponent cardSpawnPosition { get { return cardSpawnPositionEntity.cardSpawnPosition; } }
    public bool hasCardSpawnPosition { get { return cardSpawnPositionEntity != null; } }

    public RummyEntity SetCardSpawnPosition(global::UnityEngine.Transform newValue) {
        if (hasCardSpawnPosition) {
            throw new Entitas.EntitasException("Could not set CardSpawnPosition!\n" + this + " already has an entity with Rummy.CardSpawnPositionComponent!",
                "You should check if the context already has a cardSpawnPositionEntity before setting it or use context.ReplaceCardSpawnPosition().");
        }
        var entity = CreateEntity();
        entity.AddCardSpawnPosition(newValue);
        return entity;
    }

    public void ReplaceCardSpawnPosition(global::UnityEngine.Transform newValue) {
        var entity = cardSpawnPositionEntity;
        if (entity == null) {
            entity = SetCardSpawnPosition(newValue);
        } else {
            entity.ReplaceCardSpawnPosition(newValue);
        }
    }

    public void RemoveCardSpawnPosition() {
        cardSpawnPositionEntity.Destroy();
    }

    /// <summary>
    /// Follows the same pattern with an int value. For example, SetMySlot(3) followed by
    /// ReplaceMySlot(5) leaves one entity whose MySlot holds 5.
    /// </summary>
    public RummyEntity mySlotEntity { get { return GetGroup(RummyMatcher.MySlot).GetSingleEntity(); } }
    public MySlotComponent mySlot { get { return mySlotEntity.mySlot; } }
    public bool hasMySlot { get { return mySlotEntity != null; } }

    public RummyEntity SetMySlot(int newValue) {
        if (hasMySlot) {
            throw new Entitas.EntitasException("Could not set MySlot!\n" + this + " already has an entity with MySlotComponent!",
                "You should check if the context already has a mySlotEntity before setting it or use context.ReplaceMySlot().");
        }
        var entity = CreateEntity();
        entity.AddMySlot(newValue);
        return entity;
    }

    public void ReplaceMySlot(int newValue) {
        var entity = mySlotEntity;
        if (entity == null) {
            entity = SetMySlot(newValue);
        } else {
            entity.ReplaceMySlot(newValue);
        }
    }

    public void RemoveMySlot() {
        mySlotEntity.Destroy();
    }

    /// <summary>
    /// PlayerSelf carries no data, so it has a bool property based on whether such an entity
    /// exists, in place of Set, Replace and Remove.
    /// </summary>
    public RummyEntity playerSelfEntity { get { return GetGroup(RummyMatcher.PlayerSelf).GetSingleEntity(); } }

    public bool isPlayerSelf {
        get { return playerSelfEntity != null; }
        set {
            var entity = playerSelfEntity;
            // Acts only when the requested state differs from the current one. Setting true when
            // the entity exists, or false when none does, does nothing.
            if (value != (entity != null)) {
                if (value) {
                    // Always creates a brand-new entity to carry the flag.
                    CreateEntity().isPlayerSelf = true;
                } else {
                    // Destroys the whole entity, not just the flag, so other components on it are
                    // lost too.
                    entity.Destroy();
                }
            }
        }
    }

    public RummyEntity refsEntity { get { return GetGroup(RummyMatcher.Refs).GetSingleEntity(); } }
    public Rummy.RefsComponent refs { get { return refsEntity.refs; } }
    public bool hasRefs { get { return refsEntity != null; } }

    public RummyEntity SetRefs(Rummy.Refs newValue) {
        if (hasRefs) {
            throw new Entitas.EntitasException("Could not set Refs!\n" + this + " already has an entity with Rummy.RefsComponent!",
                "You should check if the context already has a refsEntity before setting it or use context.ReplaceRefs().");
        }
        var entity = CreateEntity();
        entity.AddRefs(newValue);
        return entity;
    }

    public void ReplaceRefs(Rummy.Refs newValue) {
        var entity = refsEntity;
        if (entity == null) {
            entity = SetRefs(newValue);
        } else {
            entity.ReplaceRefs(newValue);
        }
    }

    public void RemoveRefs() {
        refsEntity.Destroy();
    }

    /// <summary>
    /// Room uses the same flag pattern as PlayerSelf. Setting isRoom = true twice creates one
    /// entity, and a later isRoom = false destroys it.
    /// </summary>
    public RummyEntity roomEntity { get { return GetGroup(RummyMatcher.Room).GetSingleEntity(); } }

    public bool isRoom {
        get { return roomEntity != null; }
        set {
            var entity = roomEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isRoom = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as Cards. The getter returns RummyConfigsComponent, while Set and
    /// Replace take the Rummy.RummyConfigs value stored in it.
    /// </summary>
    public RummyEntity rummyConfigsEntity { get { return GetGroup(RummyMatcher.RummyConfigs).GetSingleEntity(); } }
    public RummyConfigsComponent rummyConfigs { get { return rummyConfigsEntity.rummyConfigs; } }
    public bool hasRummyConfigs { get { return rummyConfigsEntity != null; } }

    public RummyEntity SetRummyConfigs(Rummy.RummyConfigs newValue) {
        if (hasRummyConfigs) {
            throw new Entitas.EntitasException("Could not set RummyConfigs!\n" + this + " already has an entity with RummyConfigsComponent!",
                "You should check if the context already has a rummyConfigsEntity before setting it or use context.ReplaceRummyConfigs().");
        }
        var entity = CreateEntity();
        entity.AddRummyConfigs(newValue);
        return entity;
    }

    public void ReplaceRummyConfigs(Rummy.RummyConfigs newValue) {
        var entity = rummyConfigsEntity;
        if (entity == null) {
            entity = SetRummyConfigs(newValue);
        } else {
            entity.ReplaceRummyConfigs(newValue);
        }
    }

    public void RemoveRummyConfigs() {
        rummyConfigsEntity.Destroy();
    }

    public RummyEntity selectedCardsEntity { get { return GetGroup(RummyMatcher.SelectedCards).GetSingleEntity(); } }
    public Rummy.SelectedCardsComponent selectedCards { get { return selectedCardsEntity.selectedCards; } }
    public bool hasSelectedCards { get { return selectedCardsEntity != null; } }

    /// <summary>
    /// Calling SetSelectedCards when an entity already has the component throws just as SetCards
    /// does. Code that may run more than once should use ReplaceSelectedCards.
    /// </summary>
    public RummyEntity SetSelectedCards(System.Collections.Generic.List<Rummy.CardView> newValue) {
        if (hasSelectedCards) {
            throw new Entitas.EntitasException("Could not set SelectedCards!\n" + this + " already has an entity with Rummy.SelectedCardsComponent!",
                "You should check if the context already has a selectedCardsEntity before setting it or use context.ReplaceSelectedCards().");
        }
        var entity = CreateEntity();
        entity.AddSelectedCards(newValue);
        return entity;
    }

    public void ReplaceSelectedCards(System.Collections.Generic.List<Rummy.CardView> newValue) {
        var entity = selectedCardsEntity;
        if (entity == null) {
            entity = SetSelectedCards(newValue);
        } else {
            entity.ReplaceSelectedCards(newValue);
        }
    }

    /// <summary>
    /// Like RemoveCards, this destroys the whole holding entity and needs hasSelectedCards to be
    /// true first.
    /// </summary>
    public void RemoveSelectedCards() {
        selectedCardsEntity.Destroy();
    }
}
