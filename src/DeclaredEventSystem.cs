/*
 * Calls the listeners stored on a rummy entity itself when that entity gains the Declared flag,
 * rather than listeners held on other entities.
 */
using System.Collections.Generic;
using Entitas;
using Rummy;

public sealed class DeclaredEventSystem : ReactiveSystem<RummyEntity> {
    private readonly List<IDeclaredListener> _listenerBuffer;

    public DeclaredEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listenerBuffer = new List<IDeclaredListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.Declared.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        // Entities flagged Declared without a DeclaredListener component are skipped, so only
        // entities subscribed to themselves are notified.
        return entity.isDeclared && entity.hasDeclaredListener;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var entity in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.declaredListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnDeclared(entity);
            }
        }
    }
}
