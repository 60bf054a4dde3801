/*
 * Reports each poker entity that gains a Slot component to every listener on every entity in the
 * slot listener group. The slot value is captured once per entity before the listeners are called.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnySlotEventSystem : ReactiveSystem<PokerEntity>
{
    private readonly IGroup<PokerEntity> _listeners;
    private readonly List<PokerEntity> _entityBuffer;
    private readonly List<IPokerAnySlotListener> _listenerBuffer;

    public PokerAnySlotEventSystem(Contexts contexts) : base(contexts.poker)
    {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnySlotListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnySlotListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
    {
        return context.CreateCollector(PokerMatcher.Slot.Added());
    }

    protected override bool Filter(PokerEntity entity)
    {
        // This re-checks the component, because it may have been removed between collection and
        // Execute.
        return entity.hasSlot;
    }

    protected override void Execute(List<PokerEntity> entities)
    {
        foreach (var entity in entities)
        {
            // The value is captured before any callback runs, so a listener that replaces the slot
            // does not change what later listeners receive for this entity.
            var component = entity.slot;
            // The shared buffer is refilled from the live group on each outer pass, without
            // allocation.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The snapshot copy keeps the enumeration valid when a listener unsubscribes
                // during its callback.
                _listenerBuffer.AddRange(listenerEntity.pokerAnySlotListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnAnySlot(entity, component.value);
                }
            }
        }
    }
}
