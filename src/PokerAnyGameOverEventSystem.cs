/*
 * Sends the GameOver flag in the poker context to all subscribers. Entitas collects entities as
 * the flag is set, and Filter drops any whose flag was cleared before the run. Execute hands each
 * remaining entity to every listener held by the cached listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnyGameOverEventSystem : ReactiveSystem<PokerEntity> {

    readonly IGroup<PokerEntity> _listeners;
    readonly List<PokerEntity> _entityBuffer;
    readonly List<IPokerAnyGameOverListener> _listenerBuffer;

    public PokerAnyGameOverEventSystem(Contexts contexts) : base(contexts.poker) {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnyGameOverListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnyGameOverListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context) {
        return context.CreateCollector(PokerMatcher.GameOver.Added());
    }

    protected override bool Filter(PokerEntity entity) {
        return entity.isGameOver;
    }

    protected override void Execute(List<PokerEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The snapshot protects this loop if a listener unsubscribes while handling game
                // over.
                _listenerBuffer.AddRange(listenerEntity.pokerAnyGameOverListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameOver(entity);
                }
            }
        }
    }
}
