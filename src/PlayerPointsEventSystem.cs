/*
 * Reports PlayerPoints additions in the rummy context to listeners held on the same entity. Filter
 * keeps entities that still have both the points and the listener components. Execute copies each
 * entity's listeners into one reused buffer and calls them in order with the entity and its points
 * value.
 */
using System.Collections.Generic;
using Rummy;
using Entitas;

public sealed class PlayerPointsEventSystem : ReactiveSystem<RummyEntity> {

    readonly List<IPlayerPointsListener> _listenerBuffer;

    public PlayerPointsEventSystem(Contexts contexts) : base(contexts.rummy) {
        _listenerBuffer = new List<IPlayerPointsListener>();
    }

    protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context) {
        return context.CreateCollector(RummyMatcher.PlayerPoints.Added());
    }

    protected override bool Filter(RummyEntity entity) {
        return entity.hasPlayerPoints && entity.hasPlayerPointsListener;
    }

    protected override void Execute(List<RummyEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.playerPoints;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.playerPointsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerPoints(entity, component.Value);
            }
        }
    }
}
