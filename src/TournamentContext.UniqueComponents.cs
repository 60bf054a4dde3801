public sealed partial class TournamentContext {

    /// <summary>
    /// GetSingleEntity yields null when no entity has PlayerSelf and throws if several do, so at
    /// most one such entity may exist.
    /// </summary>
    public TournamentEntity playerSelfEntity { get { return GetGroup(TournamentMatcher.PlayerSelf).GetSingleEntity(); } }
    public bool isPlayerSelf {
        get { return playerSelfEntity != null; }
        set {
            var entity = playerSelfEntity;
            // Acts only when the wanted state differs from the current one: setting true twice
            // creates one entity, and setting false with none present does nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPlayerSelf = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public TournamentEntity refsEntity { get { return GetGroup(TournamentMatcher.Refs).GetSingleEntity(); } }
    /// <summary>
    /// Requires a refs entity to exist; otherwise refsEntity is null and this dereference fails.
    /// </summary>
    public Tournament.RefsComponent refs { get { return refsEntity.refs; } }
    public bool hasRefs { get { return refsEntity != null; } }

    /// <summary>
    /// Throws rather than create a second Refs entity, which would make refsEntity throw.
    /// </summary>
    public TournamentEntity SetRefs(Tournament.Refs newValue) {
        if (hasRefs) {
            throw new Entitas.EntitasException("Could not set Refs!\n" + this + " already has an entity with Tournament.RefsComponent!",
                "You should check if the context already has a refsEntity before setting it or use context.ReplaceRefs().");
        }
        var entity = CreateEntity();
        entity.AddRefs(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the refs entity if absent, else replaces its component in place.
    /// </summary>
    public void ReplaceRefs(Tournament.Refs newValue) {
        var entity = refsEntity;
        if (entity == null) {
            entity = SetRefs(newValue);
        } else {
            entity.ReplaceRefs(newValue);
        }
    }

    /// <summary>
    /// Destroys the whole entity, not just the component, and requires one to exist.
    /// </summary>
    public void RemoveRefs() {
        refsEntity.Destroy();
    }

    public TournamentEntity roomEntity { get { return GetGroup(TournamentMatcher.Room).GetSingleEntity(); } }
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
}
