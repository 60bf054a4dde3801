/*
 * Seats each player entity once the local player is known. When a player with slot and character
 * name appears, every grouped player is processed, not only the triggered ones. Players that
 * already have a seat view are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Ludo
{
	public class AddPlayerSystem : ReactiveSystem<LudoEntity>
	{
		private readonly Contexts _contexts;
		private readonly IGroup<LudoEntity> _players;
		
		public AddPlayerSystem(Contexts contexts) : base(contexts.ludo)
		{
			_contexts = contexts;
			_players = contexts.ludo.GetGroup(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Slot, LudoMatcher.CharacterName));
		}

		protected override void Execute(List<LudoEntity> entities)
		{
			var playerList = _players.GetEntities().ToList();
			// Seats are placed relative to the local player's slot, so nothing is placed until
			// that entity exists.
			var mainPlayerExist = playerList.Exists(player => player.isPlayerSelf);
			if (!mainPlayerExist)
				return;
			var slots = _contexts.ludo.ludoSlots.value;
			var mySlot = _contexts.ludo.mySlot.value;
			playerList.ForEach(entity =>
			{
				if (entity.hasLudoPlayerView) return;

				// Turns the server slot into a seat index relative to mySlot: with mySlot 1, slot
				// 2 gives (4-1)%4 = 3 and slot 0 gives 5%4 = 1.
				var slot = (4 - (entity.slot.value - mySlot)) % 4;
				
				var slotView = slots[slot];
				slotView.Link(entity);
                // The sibling index is read from the seat's transform before the components are
                // added, and stored as the entity's view index.
                int sibling = slotView.transform.GetSiblingIndex();
                entity.AddLudoPlayerView(slotView);
                entity.AddViewIndex(sibling);
				
				slotView.SetCharacterName(entity.characterName.Value);
				
				slotView.SetPlayer(true);
			});
		}

		protected override bool Filter(LudoEntity entity)
		{
			return entity.isPlayer && entity.hasSlot;
		}

		protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
		{
			return context.CreateCollector(
				LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Slot, LudoMatcher.CharacterName)
					.Added());
		}
	}
}
