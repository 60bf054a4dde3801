/*
 * Passes Slot additions in the ludo context to all subscribers. For each collected entity that
 * still has Slot, every listener stored on every entity in the listener group gets OnAnySlot with
 * that entity and its slot value. Both buffers are created once in the constructor and reused on
 * each run.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnySlotEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnySlotListener> _listenerBuffer;

    public LudoAnySlotEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnySlotListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnySlotListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.Slot.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasSlot;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.slot;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The listeners are copied first so a callback that changes this entity's listener
                // collection does not disturb the loop below.
                _listenerBuffer.AddRange(listenerEntity.ludoAnySlotListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySlot(entity, component.value);
                }
            }
        }
    }
}
