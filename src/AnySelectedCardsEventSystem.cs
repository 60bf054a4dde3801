/*
 * Reports each rummy entity that gains a SelectedCards component, with its Value, to every
 * IAnySelectedCardsListener held by entities in the listener group.
 */
using System.Collections.Generic;
using Entitas;
using Rummy;

public sealed class AnySelectedCardsEventSystem : ReactiveSystem<RummyEntity> {
    private readonly IGroup<RummyEntity> _listeners;
    private readonly List<RummyEntity> _entityBuffer;
    private readonly List<IAnySelectedCardsListener> _listenerBuffer;

    public AnySelectedCardsEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.AnySelectedCardsListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IAnySelectedCardsListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.SelectedCards.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        // An entity whose SelectedCards was removed after collection is left out, so listeners
        // never read a missing component.
        return entity.hasSelectedCards;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var e in entities) {
            // Read before the loops so every listener receives the same Value for this entity.
            var component = e.selectedCards;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Clearing before AddRange keeps listeners of an earlier listener entity from
                // being called twice.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anySelectedCardsListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySelectedCards(e, component.Value);
                }
            }
        }
    }
}
