/*
 * Each view is stored on its entity as PlayerView before it is filled, and any entity that already
 * has one is skipped. Name, chips and active flag are copied once, when the seat is built.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Rummy
{
    /// <summary>
    /// Seats each player once it has a slot: a player view under the table's seats, named after
    /// the slot and linked to the entity.
    /// </summary>
    public class AddPlayerSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public AddPlayerSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            var prefab = _contexts.rummy.rummyConfigs.value.playerView;
            var seats = _contexts.rummy.refs.Value.seats;
            entities.ForEach(entity =>
            {
                // Replacing Player or Slot sets off the collector again; an entity that already
                // has a view keeps it, so its seat is never rebuilt or renamed.
                if (entity.hasPlayerView) return;

                // worldPositionStays false keeps the prefab's local layout under the seats
                // transform.
                var view = Object.Instantiate(prefab, seats, false);
                view.name = "Seat " + entity.slot.value;
                view.Link(entity);
                entity.AddPlayerView(view);
                view.SetPlayer(true);
                view.SetViewActive(entity.isPlayerActive);
                // Name and chips are read without checks, so the entity must already carry
                // PlayerName and PlayerChips when it gains Player and Slot.
                view.SetPlayerName(entity.playerName.value);
                view.SetPlayerChips(entity.playerChips.value);
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.isPlayer && entity.hasSlot;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.Slot).Added());
        }
    }
}
