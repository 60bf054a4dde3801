/*
 * Sends the DistributeCard flag in the poker context to all subscribers: when an entity is
 * flagged, every listener on every entity in the listener group gets OnAnyDistributeCard with that
 * entity. The component is a flag with no data, so no value is passed and Filter checks the flag
 * instead of a has-property.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnyDistributeCardEventSystem : ReactiveSystem<PokerEntity> {

    readonly IGroup<PokerEntity> _listeners;
    readonly List<PokerEntity> _entityBuffer;
    readonly List<IPokerAnyDistributeCardListener> _listenerBuffer;

    public PokerAnyDistributeCardEventSystem(Contexts contexts) : base(contexts.poker) {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnyDistributeCardListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnyDistributeCardListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context) {
        return context.CreateCollector(PokerMatcher.DistributeCard.Added());
    }

    protected override bool Filter(PokerEntity entity) {
        return entity.isDistributeCard;
    }

    protected override void Execute(List<PokerEntity> entities) {
        foreach (var entity in entities) {
            // Three flagged entities and two listener entities with two listeners each yield
            // twelve calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.pokerAnyDistributeCardListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDistributeCard(entity);
                }
            }
        }
    }
}
