/*
 * Sends HandId additions in the poker context to every subscriber, calling each listener on every
 * listener entity with the changed entity and its hand id. The group and both buffers are built
 * once in the constructor and reused by every Execute, so notifying creates no new lists.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnyHandIdEventSystem : ReactiveSystem<PokerEntity> {

    readonly IGroup<PokerEntity> _listeners;
    readonly List<PokerEntity> _entityBuffer;
    readonly List<IPokerAnyHandIdListener> _listenerBuffer;

    public PokerAnyHandIdEventSystem(Contexts contexts) : base(contexts.poker) {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnyHandIdListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnyHandIdListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context) {
        return context.CreateCollector(PokerMatcher.HandId.Added());
    }

    /// <summary>
    /// Entities that lose HandId after being collected are skipped rather than read.
    /// </summary>
    protected override bool Filter(PokerEntity entity) {
        return entity.hasHandId;
    }

    protected override void Execute(List<PokerEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.handId;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.pokerAnyHandIdListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyHandId(entity, component.value);
                }
            }
        }
    }
}
