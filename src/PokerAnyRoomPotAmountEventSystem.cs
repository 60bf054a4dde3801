/*
 * Broadcasts a newly added RoomPotAmount on a poker entity to every listener held by any entity in
 * the pot-amount listener group, passing the changed entity and its amount. Filter drops entities
 * whose component is gone by execution time.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnyRoomPotAmountEventSystem : ReactiveSystem<PokerEntity>
{
    /// <summary>
    /// This group decides which entities' listeners are notified. Its members are read fresh for
    /// each changed entity.
    /// </summary>
    private readonly IGroup<PokerEntity> _listeners;
    private readonly List<PokerEntity> _entityBuffer;
    private readonly List<IPokerAnyRoomPotAmountListener> _listenerBuffer;

    public PokerAnyRoomPotAmountEventSystem(Contexts contexts) : base(contexts.poker)
    {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnyRoomPotAmountListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnyRoomPotAmountListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
    {
        return context.CreateCollector(PokerMatcher.RoomPotAmount.Added());
    }

    protected override bool Filter(PokerEntity entity)
    {
        return entity.hasRoomPotAmount;
    }

    protected override void Execute(List<PokerEntity> entities)
    {
        foreach (var entity in entities)
        {
            // The value is read once per changed entity, so all listeners receive the same amount
            // even if it is replaced during a callback.
            var component = entity.roomPotAmount;
            // For example, with one changed entity and two listener entities holding three
            // listeners in total, there are three calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The copy allows a listener to unsubscribe mid-notification without breaking this
                // loop.
                _listenerBuffer.AddRange(listenerEntity.pokerAnyRoomPotAmountListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnAnyRoomPotAmount(entity, component.value);
                }
            }
        }
    }
}
