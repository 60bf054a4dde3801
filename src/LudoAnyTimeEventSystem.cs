/*
 * Reports each ludo entity that gains a Time component to every registered any-time listener. The
 * collector gathers those entities, Filter re-checks them, and Execute calls every listener on
 * every entity in the listener group, passing the changed entity and its time value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyTimeEventSystem : ReactiveSystem<LudoEntity>
{
    /// <summary>
    /// Live group of entities that carry LudoAnyTimeListener. Who gets notified depends on its
    /// members when Execute runs.
    /// </summary>
    private readonly IGroup<LudoEntity> _listeners;
    private readonly List<LudoEntity> _entityBuffer;
    private readonly List<ILudoAnyTimeListener> _listenerBuffer;

    public LudoAnyTimeEventSystem(Contexts contexts) : base(contexts.ludo)
    {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyTimeListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyTimeListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
    {
        return context.CreateCollector(LudoMatcher.Time.Added());
    }

    protected override bool Filter(LudoEntity entity)
    {
        return entity.hasTime;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        foreach (var entity in entities)
        {
            var component = entity.time;
            // GetEntities refills the reused buffer on each outer pass. For example, two changed
            // entities and three listener entities give each listener two calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The snapshot lets a listener unsubscribe inside its callback without breaking
                // this loop.
                _listenerBuffer.AddRange(listenerEntity.ludoAnyTimeListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnAnyTime(entity, component.value);
                }
            }
        }
    }
}
