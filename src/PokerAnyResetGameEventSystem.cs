/*
 * Announces every poker entity newly flagged ResetGame to all listeners on all entities in the
 * reset-game listener group. Execute loops over changed entities, then listener entities, then
 * each listener, so N flagged entities mean N calls per listener.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnyResetGameEventSystem : ReactiveSystem<PokerEntity>
{
    private readonly IGroup<PokerEntity> _listeners;
    private readonly List<PokerEntity> _entityBuffer;
    private readonly List<IPokerAnyResetGameListener> _listenerBuffer;

    public PokerAnyResetGameEventSystem(Contexts contexts) : base(contexts.poker)
    {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnyResetGameListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnyResetGameListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
    {
        return context.CreateCollector(PokerMatcher.ResetGame.Added());
    }

    protected override bool Filter(PokerEntity entity)
    {
        // Entities whose flag was removed after they were collected are skipped here.
        return entity.isResetGame;
    }

    protected override void Execute(List<PokerEntity> entities)
    {
        foreach (var entity in entities)
        {
            // This queries the group again for each flagged entity, reusing one buffer to avoid
            // allocating a new list each pass.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // Listeners are snapshotted so a callback may unsubscribe without invalidating the
                // enumeration.
                _listenerBuffer.AddRange(listenerEntity.pokerAnyResetGameListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnAnyResetGame(entity);
                }
            }
        }
    }
}
