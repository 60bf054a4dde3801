/*
 * Passes each poker entity that just gained a CurrentBet, with its bet Value, to every
 * IAnyCurrentBetListener on every entity in the listener group; with no listener entities nothing
 * is called.
 */
using System.Collections.Generic;
using Entitas;
using Poker;

public sealed class AnyCurrentBetEventSystem : ReactiveSystem<PokerEntity> {
    private readonly IGroup<PokerEntity> _listeners;
    /// <summary>
    /// Reused on each pass so GetEntities fills it instead of allocating a new array.
    /// </summary>
    private readonly List<PokerEntity> _entityBuffer;
    private readonly List<IAnyCurrentBetListener> _listenerBuffer;

    public AnyCurrentBetEventSystem(Contexts contexts) : base(contexts.poker) {
        _listeners = contexts.poker.GetGroup(PokerMatcher.AnyCurrentBetListener);
        _entityBuffer = new List<PokerEntity>();
        _listenerBuffer = new List<IAnyCurrentBetListener>();
    }

    protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context) {
        return context.CreateCollector(PokerMatcher.CurrentBet.Added());
    }

    protected override bool Filter(PokerEntity entity) {
        // Entities collected on add may have lost the bet before Execute runs; those are skipped
        // here.
        return entity.hasCurrentBet;
    }

    protected override void Execute(List<PokerEntity> entities) {
        foreach (var e in entities) {
            var component = e.currentBet;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Copying the listeners first lets a callback add or remove listeners without
                // altering the list being looped over.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyCurrentBetListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyCurrentBet(e, component.Value);
                }
            }
        }
    }
}
