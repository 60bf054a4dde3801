/*
 * Sends GameState additions in the poker context to every subscriber. For each collected entity
 * that still has GameState, the listener group is copied into a reused buffer. Each listener on
 * each listener entity then receives the entity and its state value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PokerAnyGameStateEventSystem : ReactiveSystem<PokerEntity> {

    readonly IGroup<PokerEntity> _listeners;
    readonly List<PokerEntity> _entityBuffer;
    readonly List<IPokerAnyGameStateListener> _listenerBuffer;

    public PokerAnyGameStateEventSystem(Contexts contexts) : base(contexts.poker) {
        _listeners = contexts.poker.GetGroup(PokerMatcher.PokerAnyGameStateListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IPokerAnyGameStateListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context) {
        return context.CreateCollector(PokerMatcher.GameState.Added());
    }

    protected override bool Filter(PokerEntity entity) {
        return entity.hasGameState;
    }

    protected override void Execute(List<PokerEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.gameState;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The buffer is cleared for each listener entity, so each pass holds only that
                // entity's listeners; without this, earlier listeners would be called again.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.pokerAnyGameStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameState(entity, component.value);
                }
            }
        }
    }
}
