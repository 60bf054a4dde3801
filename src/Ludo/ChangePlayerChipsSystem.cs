/*
 * Copies a player's chip count into its seat view whenever a player with a seat view gains or
 * replaces its chips.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Ludo
{
	public class ChangePlayerChipsSystem : ReactiveSystem<LudoEntity>
	{
		public ChangePlayerChipsSystem(Contexts contexts) : base(contexts.ludo)
		{
		
		}

		protected override void Execute(List<LudoEntity> entities)
		{
			entities.ForEach(entity =>
			{
				entity.ludoPlayerView.value.SetPlayerChips(entity.playerChips.value);
			});
		}

		protected override bool Filter(LudoEntity entity)
		{
			// The trigger alone does not ensure a slot, so players without one are dropped here.
			return entity.hasSlot && entity.isPlayer && entity.hasLudoPlayerView;
		}

		protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
		{
			return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.PlayerChips));
		}
		
	}
	
}
