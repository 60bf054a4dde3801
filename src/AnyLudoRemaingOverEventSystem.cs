/*
 * Sends each ludo entity that gains a LudoRemaingOver component, with its value, to every
 * IAnyLudoRemaingOverListener on every entity in the listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyLudoRemaingOverEventSystem : ReactiveSystem<LudoEntity> {
    private readonly IGroup<LudoEntity> _listeners;
    private readonly List<LudoEntity> _entityBuffer;
    /// <summary>
    /// Scratch list holding one listener entity's listeners at a time; it is cleared before each
    /// refill.
    /// </summary>
    private readonly List<IAnyLudoRemaingOverListener> _listenerBuffer;

    public AnyLudoRemaingOverEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.AnyLudoRemaingOverListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<IAnyLudoRemaingOverListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.LudoRemaingOver.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        // Guards against the component being removed between the add that triggered collection and
        // this run.
        return entity.hasLudoRemaingOver;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.ludoRemaingOver;
            // The group is re-read for each triggering entity, so listener entities added by a
            // callback for an earlier entity are reached too.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyLudoRemaingOverListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyLudoRemaingOver(e, component.value);
                }
            }
        }
    }
}
