/*
 * Notifies only the listeners stored on the same ludo entity whose PlayerChips component was
 * added, passing them the new chips value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoPlayerChipsEventSystem : ReactiveSystem<LudoEntity>
{
    private readonly List<ILudoPlayerChipsListener> _listenerBuffer;

    public LudoPlayerChipsEventSystem(Contexts contexts) : base(contexts.ludo)
    {
        _listenerBuffer = new List<ILudoPlayerChipsListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
    {
        return context.CreateCollector(LudoMatcher.PlayerChips.Added());
    }

    protected override bool Filter(LudoEntity entity)
    {
        // Both components must still be present when Execute runs. An entity that lost either one
        // after being collected is skipped.
        return entity.hasPlayerChips && entity.hasLudoPlayerChipsListener;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        foreach (var entity in entities)
        {
            var component = entity.playerChips;
            _listenerBuffer.Clear();
            // Listeners are copied first so one can remove itself mid-callback without
            // invalidating the loop.
            _listenerBuffer.AddRange(entity.ludoPlayerChipsListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnPlayerChips(entity, component.value);
            }
        }
    }
}
