/*
 * Creates the on-table view for each seated player. When an entity has both the Player flag and a
 * Slot, Execute instantiates the configured prefab inside that slot and hides the slot's
 * placeholder. It then links the view to the entity and stores the view and its sibling index as
 * components, so later systems can reach the view through the entity.
 */
using System.Collections.Generic;
using Entitas;
using TeenPatti;
using UnityEngine;

namespace Poker
{
	public class AddPlayerSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;
		
		public AddPlayerSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}
		
		protected override void Execute(List<PokerEntity> entities)
		{
			var configs = _contexts.poker.pokerConfigs.value;
			var slotsManager = SlotsManager.Instance;
			entities.ForEach(entity =>
			{
				// Replacing Slot fires this collector again, so this guard keeps a player from
				// getting a second view.
				if (entity.hasPlayerView) return;

				SlotView slot = slotsManager.GetSlot(entity.slot.value);

				// Parented with worldPositionStays false, so the prefab keeps its own local layout
				// inside the slot.
				var playerViewHolder = Object.Instantiate(configs.playerViewHolderPrefab, slot.transform, false);
				slot.Hide();
				if (entity.isPlayerSelf && slotsManager.staticPosition)
				{
					slotsManager.SiftPositions(entity.slot.value, 0);
				}

				playerViewHolder.Link(entity);

				
				// The view's sibling index is recorded once, at creation.
				int viewIndex = playerViewHolder.transform.GetSiblingIndex();
				entity.AddPlayerView(playerViewHolder);
				entity.AddViewIndex(viewIndex);
				playerViewHolder.SetPlayer(true);
				playerViewHolder.SetPlayerName(entity.playerName.value);
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.isPlayer && entity.hasSlot;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.Slot).Added());
		}
	}
}
