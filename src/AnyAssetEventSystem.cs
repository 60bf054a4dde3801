/*
 * Tells listeners whenever an asset component is added to a ludo entity. Every entity in the
 * AnyAssetListener group holds its own list of listener objects, and each one gets the changed
 * entity and its asset value.
 */
using Entitas;
using System.Collections.Generic;

public sealed class AnyAssetEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;

    /// <summary>
    /// These buffers are kept and reused so Execute does not allocate a new list on every run.
    /// </summary>
    readonly List<LudoEntity> _entityBuffer;
    readonly List<IAnyAssetListener> _listenerBuffer;

    public AnyAssetEventSystem(Contexts contexts) : base(contexts.ludo)
    {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.AnyAssetListener);

        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<IAnyAssetListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
    {
        return context.CreateCollector(LudoMatcher.Asset.Added());
    }

    /// <summary>
    /// Skips entities whose asset was removed again after the collector recorded that it was added.
    /// </summary>
    protected override bool Filter(LudoEntity entity)
    {
        return entity.hasAsset;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.asset;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer))
            {
                // The listeners are copied first so that a callback can add or remove listeners
                // without breaking this loop.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyAssetListener.value);

                foreach (var listener in _listenerBuffer)
                {
                    listener.OnAnyAsset(e, component.value);
                }
            }
        }
    }
}
