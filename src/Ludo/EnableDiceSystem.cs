/*
 * Mirrors a player's roll permission on screen. The trigger fires both when the flag is set and
 * when it is cleared.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
	public class EnableDiceSystem :  ReactiveSystem<LudoEntity>
	{
		public EnableDiceSystem(Contexts contexts) : base(contexts.ludo)
		{
			
		}

		protected override  void Execute(List<LudoEntity> entities)
		{
			entities.ForEach((entity) =>
			{
				var playerView = entity.ludoPlayerView.value;
				var diceView = entity.ludoPlayerView.value.diceView;
				// The flag may be false here, when removal fired the trigger, so the highlight is
				// switched off as well as on.
				playerView.SetTurnHighlight(entity.isEnableRoll);
				// Only the local player's dice button can be pressed, and only while rolling is
				// enabled.
				diceView.ButtonEnable(entity.isPlayerSelf && entity.isEnableRoll);
			});
		}
		
		protected override bool Filter(LudoEntity entity)
		{
			return entity.isPlayer && entity.hasLudoPlayerView;
		}

		protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
		{
			return context.CreateCollector(
				LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.EnableRoll)
					.AddedOrRemoved()
			);
		}



	}
}
