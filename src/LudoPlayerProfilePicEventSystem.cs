/*
 * Passes a ludo entity's newly added PlayerProfilePic value to the listeners attached to that
 * entity, after Filter confirms the component and the listener component are both still present.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoPlayerProfilePicEventSystem : ReactiveSystem<LudoEntity>
{
    private readonly List<ILudoPlayerProfilePicListener> _listenerBuffer;

    public LudoPlayerProfilePicEventSystem(Contexts contexts) : base(contexts.ludo)
    {
        _listenerBuffer = new List<ILudoPlayerProfilePicListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
    {
        return context.CreateCollector(LudoMatcher.PlayerProfilePic.Added());
    }

    protected override bool Filter(LudoEntity entity)
    {
        // Entities collected for the trigger but without their own listener component are dropped
        // here.
        return entity.hasPlayerProfilePic && entity.hasLudoPlayerProfilePicListener;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        foreach (var entity in entities)
        {
            var component = entity.playerProfilePic;
            _listenerBuffer.Clear();
            // The buffer snapshot lets callbacks change the listener list without breaking the
            // enumeration below.
            _listenerBuffer.AddRange(entity.ludoPlayerProfilePicListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnPlayerProfilePic(entity, component.Value);
            }
        }
    }
}
