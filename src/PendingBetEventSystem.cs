/*
 * Notifies only the listeners attached to a poker entity itself when PendingBet is added to it, so
 * it keeps no listener group. Filter requires both PendingBet and the listener component, which
 * means entities without their own listeners are skipped.
 */
using System.Collections.Generic;
using Entitas;
using Poker;

public sealed class PendingBetEventSystem : ReactiveSystem<PokerEntity> {

    readonly List<IPendingBetListener> _listenerBuffer;

    public PendingBetEventSystem(Contexts contexts) : base(contexts.poker) {
        _listenerBuffer = new List<IPendingBetListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context) {
        return context.CreateCollector(PokerMatcher.PendingBet.Added());
    }

    protected override bool Filter(PokerEntity entity) {
        return entity.hasPendingBet && entity.hasPendingBetListener;
    }

    protected override void Execute(List<PokerEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.pendingBet;
            _listenerBuffer.Clear();
            // Copying into the buffer lets listeners alter the entity's listener collection during
            // callbacks without breaking this loop.
            _listenerBuffer.AddRange(entity.pendingBetListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPendingBet(entity, component.Value);
            }
        }
    }
}
