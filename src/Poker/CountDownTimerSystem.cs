/*
 * Shows the pre-game countdown text while the room is in the CountDown state and hides it
 * otherwise. It reacts each time the room's GameState or Time is set.
 */
using System.Collections.Generic;
using Entitas;
using TeenPatti;
using UnityEngine;

namespace Poker
{
	public class CountDownTimerSystem : ReactiveSystem<PokerEntity>
	{
		private readonly Contexts _contexts;
		private readonly string _gameStartText;
		
		public CountDownTimerSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
			// The localized format string is fetched once, and its {0} is filled with the
			// remaining seconds.
			_gameStartText = LocalizeFontManager.Instance.GetStringFor("Game will start in {0} seconds..");
		}
		
		protected override void Execute(List<PokerEntity> entities)
		{
			CountDownView countDownView = _contexts.poker.refs.Value.countDownView;
			entities.ForEach(entity =>
			{
				// A time of 0 or less hides the view, even in the CountDown state.
				if (entity.gameState.value == "CountDown" && entity.time.value > 0)
				{
					countDownView.Show();
					countDownView.SetText(string.Format(_gameStartText, entity.time.value));
				}
				else
				{
					countDownView.Hide();
				}
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasGameState && entity.hasTime;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.AllOf(PokerMatcher.Room, PokerMatcher.GameState, PokerMatcher.Time));
		}
	}
}
