/*
 * Tells the listeners stored on a tournament entity when PlayerPlace is added to that same entity.
 * The trigger collects entities, and only those that still have PlayerPlace and a listener
 * component are kept. Each of their listeners then gets the entity and its place value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerPlaceEventSystem : ReactiveSystem<TournamentEntity> {

    readonly List<IPlayerPlaceListener> _listenerBuffer;

    public PlayerPlaceEventSystem(Contexts contexts) : base(contexts.tournament) {
        _listenerBuffer = new List<IPlayerPlaceListener>();
    }

    protected override ICollector<TournamentEntity> GetTrigger(IContext<TournamentEntity> context) {
        return context.CreateCollector(TournamentMatcher.PlayerPlace.Added());
    }

    protected override bool Filter(TournamentEntity entity) {
        // An entity without its own listener component has nobody to notify, so it is dropped
        // here.
        return entity.hasPlayerPlace && entity.hasPlayerPlaceListener;
    }

    protected override void Execute(List<TournamentEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.playerPlace;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.playerPlaceListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerPlace(entity, component.value);
            }
        }
    }
}
