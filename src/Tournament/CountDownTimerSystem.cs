/*
 * Drives the tournament countdown view from the gameState and time components. It triggers on
 * entities that have Room, GameState and Time. In Round1 or Round2 it shows the localized start
 * message with the remaining seconds. For negative time or any other state it hides the view.
 */
using System.Collections.Generic;
using Entitas;
using TMPro;

namespace Tournament
{
	public class CountDownTimerSystem : ReactiveSystem<TournamentEntity>
	{
		private readonly Contexts _contexts;
		private readonly string _gameStartText;

		public CountDownTimerSystem( Contexts contexts ) : base( contexts.tournament )
		{
			_contexts = contexts;
			// The localized format is fetched once, when the system is built, so
			// LocalizeFontManager.Instance must already exist then.
			_gameStartText = LocalizeFontManager.Instance.GetStringFor("Game will start in {0} seconds..");
		}

		protected override void Execute( List<TournamentEntity> entities )
		{
			var countDownView = _contexts.tournament.refs.Value.countDownView;

			entities.ForEach(entity =>
			{
				UnityEngine.Debug.LogError("CountDownTimerSystem : Execute : " + entity.gameState.value + " :: " + entity.time.value );
				switch ( entity.gameState.value )
				{
					case "Round1":
					case "Round2":
						// Zero still shows the message, with 0 as the seconds; only values below
						// zero hide the view.
						if ( entity.time.value >= 0 )
						{
							countDownView.Show();
							countDownView.SetText(string.Format( _gameStartText, entity.time.value));
						}
						else
						{
							countDownView.Hide();
						}

						break;
					default:
						countDownView.Hide();
						break;
				}
			});
			
		}

		protected override bool Filter( TournamentEntity entity ) => entity.hasTime && entity.hasGameState;

		protected override ICollector<TournamentEntity> GetTrigger( IContext<TournamentEntity> context ) =>
			context.CreateCollector(TournamentMatcher.AllOf(TournamentMatcher.Room, TournamentMatcher.GameState, TournamentMatcher.Time));
	}
}
