/*
 * Shows or hides the countdown banner from the room entity's game state and remaining time. It
 * reacts when an entity holding Room, GameState and Time is added.
 */
using Entitas;
using System.Collections.Generic;

namespace Ludo
{
    public class CountDownTimerSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        private readonly string _gameStartText;
        public CountDownTimerSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            // The localized format string is fetched once, so its {0} placeholder takes the
            // seconds on each update.
            _gameStartText = LocalizeFontManager.Instance.GetStringFor("Game will start in {0} seconds..");

        }

        protected override void Execute(List<LudoEntity> entities)
        {
            CountDownView countDownView = _contexts.ludo.teenPattiRefs.value.countDownView;
            entities.ForEach(entity =>
            {
                // The banner shows only while the state is exactly "CountDown" and time is above
                // zero. With time 5 it reads the format filled with 5; at 0 or in any other state
                // it is hidden. When several entities arrive in one batch, the last one processed
                // decides the view.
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

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasGameState && entity.hasTime;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Room, LudoMatcher.GameState, LudoMatcher.Time));
        }
    }
}
