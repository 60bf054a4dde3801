/*
 * Notifies every registered listener when any ludo entity gets a RoomPotAmount component. Entitas
 * collects those entities, and Filter drops any that lost the component before Execute runs.
 * Execute then calls each listener on each entity of the listener group with the changed entity
 * and its value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyRoomPotAmountEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyRoomPotAmountListener> _listenerBuffer;

    public LudoAnyRoomPotAmountEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyRoomPotAmountListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyRoomPotAmountListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.RoomPotAmount.Added());
    }

    /// <summary>
    /// The component is checked again because it may be removed between collection and execution.
    /// </summary>
    protected override bool Filter(LudoEntity entity) {
        return entity.hasRoomPotAmount;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.roomPotAmount;
            // Calls fan out: 2 changed entities and 3 listener entities holding one listener each
            // give 6 calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyRoomPotAmountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyRoomPotAmount(entity, component.value);
                }
            }
        }
    }
}
