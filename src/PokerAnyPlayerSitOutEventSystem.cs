/*
 * Broadcasts that a poker entity became flagged PlayerSitOut. Every listener held by any entity in
 * the sit-out listener group is called with the flagged entity. The component is a flag, so only
 * the entity is passed, with no value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnyPlayerSitOutEventSystem : ReactiveSystem<PokerEntity>
{
    /// <summary>
    /// Members of this group are read at Execute time, not when the flag was set.
    /// </summary>
    private readonly IGroup<PokerEntity> _listeners;
    private readonly List<PokerEntity> _entityBuffer;
    private readonly List<IPokerAnyPlayerSitOutListener> _listenerBuffer;

    public PokerAnyPlayerSitOutEventSystem(Contexts contexts) : base(contexts.poker)
    {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnyPlayerSitOutListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnyPlayerSitOutListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
    {
        return context.CreateCollector(PokerMatcher.PlayerSitOut.Added());
    }

    protected override bool Filter(PokerEntity entity)
    {
        // The flag may be cleared between collection and execution, and such entities are not
        // announced.
        return entity.isPlayerSitOut;
    }

    protected override void Execute(List<PokerEntity> entities)
    {
        foreach (var entity in entities)
        {
            // The buffer is refilled for each changed entity. Listener entities that join or leave
            // the group during callbacks therefore count from the next changed entity onward.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The copy guards the inner loop against listeners unsubscribing during their
                // callback.
                _listenerBuffer.AddRange(listenerEntity.pokerAnyPlayerSitOutListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnAnyPlayerSitOut(entity);
                }
            }
        }
    }
}
