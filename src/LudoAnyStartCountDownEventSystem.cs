/*
 * Delivers StartCountDown additions in the ludo context to every subscriber, not only to listeners
 * on the changed entity. Each collected entity that still has the component is paired with each
 * listener entity in the cached group. Every listener there receives the entity and its countdown
 * value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyStartCountDownEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyStartCountDownListener> _listenerBuffer;

    public LudoAnyStartCountDownEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyStartCountDownListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyStartCountDownListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.StartCountDown.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasStartCountDown;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.startCountDown;
            // GetEntities fills the reused buffer instead of allocating a new array. It is called
            // again for each changed entity, so it reflects the listener entities as they are at
            // that point.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyStartCountDownListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyStartCountDown(entity, component.value);
                }
            }
        }
    }
}
