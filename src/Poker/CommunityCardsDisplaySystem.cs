/*
 * Draws the room's comma-separated community cards into the fixed list of UI images whenever the
 * CommunityCards component is set.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine.UI;

namespace Poker
{
	public class CommunityCardsDisplaySystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;

		public CommunityCardsDisplaySystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}

		protected override void Execute(List<PokerEntity> entities)
		{
			foreach (var entity in entities)
			{
				List<Image> cardImages = _contexts.poker.refs.Value.communityCardImages;
				string cards = entity.communityCards.Value;
				
				// Disable images first
				cardImages.ForEach(x => x.enabled = false);
				// The images are cleared first, so an empty or null card string leaves the board
				// blank.
				if (string.IsNullOrEmpty(cards)) continue;
				
				string[] cList = cards.Split(',');
				for (int i = 0; i < cardImages.Count; i++)
				{
					Image img = cardImages[i];
					// Example: three codes with five images turns on images 0 to 2 and leaves 3
					// and 4 off. Codes beyond the image count are ignored.
					if (cList.Length > i)
					{
						img.enabled = true;
						img.sprite = _contexts.poker.cards.value.GetCard(cList[i]).image;
					}
				}
			}
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasCommunityCards;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.CommunityCards);
		}
	}
}
