/*
 * Delivers a newly added PlayerName value to the listeners held by that same ludo entity. Entities
 * with no listener of their own are filtered out, not broadcast.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoPlayerNameEventSystem : ReactiveSystem<LudoEntity>
{
    private readonly List<ILudoPlayerNameListener> _listenerBuffer;

    public LudoPlayerNameEventSystem(Contexts contexts) : base(contexts.ludo)
    {
        _listenerBuffer = new List<ILudoPlayerNameListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
    {
        return context.CreateCollector(LudoMatcher.PlayerName.Added());
    }

    protected override bool Filter(LudoEntity entity)
    {
        // This re-checks both components at execution time, since they may have been removed after
        // the entity was collected.
        return entity.hasPlayerName && entity.hasLudoPlayerNameListener;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        foreach (var entity in entities)
        {
            var component = entity.playerName;
            _listenerBuffer.Clear();
            // Iterating a copy keeps the loop valid if a callback adds or removes listeners on
            // this entity.
            _listenerBuffer.AddRange(entity.ludoPlayerNameListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnPlayerName(entity, component.value);
            }
        }
    }
}
