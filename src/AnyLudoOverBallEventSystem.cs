/*
 * Fans each ludo entity that gains a LudoOverBall component out to every IAnyLudoOverBallListener
 * held by entities in the listener group, passing the component's value along.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyLudoOverBallEventSystem : ReactiveSystem<LudoEntity> {
    private readonly IGroup<LudoEntity> _listeners;
    private readonly List<LudoEntity> _entityBuffer;
    private readonly List<IAnyLudoOverBallListener> _listenerBuffer;

    public AnyLudoOverBallEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.AnyLudoOverBallListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<IAnyLudoOverBallListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.LudoOverBall.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasLudoOverBall;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per entity, so all listeners in this pass see the same
            // value.
            var component = e.ludoOverBall;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Refilled per listener entity from its stored list, so callbacks may change that
                // list without breaking this loop.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyLudoOverBallListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyLudoOverBall(e, component.value);
                }
            }
        }
    }
}
