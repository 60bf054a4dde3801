/*
 * Passes each ludo entity that gains a RoomBoot component, with its value, to every
 * ILudoAnyRoomBootListener held by entities in the listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyRoomBootEventSystem : ReactiveSystem<LudoEntity> {
    private readonly IGroup<LudoEntity> _listeners;
    private readonly List<LudoEntity> _entityBuffer;
    private readonly List<ILudoAnyRoomBootListener> _listenerBuffer;

    public LudoAnyRoomBootEventSystem(Contexts contexts) : base(contexts.ludo) {
        // The group tracks entities carrying LudoAnyRoomBootListener, while the trigger below
        // watches RoomBoot, so the listener and the watched component differ in name.
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyRoomBootListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyRoomBootListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.RoomBoot.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasRoomBoot;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.roomBoot;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyRoomBootListener.value);
                // Each listener receives the same entity and value; for one RoomBoot entity and
                // two listeners in total, OnAnyRoomBoot runs twice.
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyRoomBoot(e, component.value);
                }
            }
        }
    }
}
