/*
 * Notifies every IAnyDeclaringListener on every listener entity whenever any rummy entity gains
 * the Declaring flag, passing only the entity since the flag carries no value.
 */
using System.Collections.Generic;
using Entitas;
using Rummy;

public sealed class AnyDeclaringEventSystem : ReactiveSystem<RummyEntity> {
    private readonly IGroup<RummyEntity> _listeners;
    private readonly List<RummyEntity> _entityBuffer;
    private readonly List<IAnyDeclaringListener> _listenerBuffer;

    public AnyDeclaringEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listeners = contexts.rummy.GetGroup(RummyMatcher.AnyDeclaringListener);
        _entityBuffer = new List<RummyEntity>();
        _listenerBuffer = new List<IAnyDeclaringListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.Declaring.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        // A flag removed again before Execute runs means the entity is dropped and no listener
        // hears of it.
        return entity.isDeclaring;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var entity in entities) {
            // For two flagged entities and three listener entities, the group is read twice and
            // each listener is called once per flagged entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyDeclaringListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDeclaring(entity);
                }
            }
        }
    }
}
