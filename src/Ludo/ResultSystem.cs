/*
 * Collects ludo entities that gain a ResultDeclareCommand and keeps only game-over ones. Execute
 * then ignores which entities fired and reads just the local player's entity, so several
 * declarations in one frame show one popup.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    /// <summary>
    /// Shows the win or lose popup for the local player when the server declares the final
    /// result of an online game.
    /// </summary>
    public class ResultSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public ResultSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            LudoEntity self = _contexts.ludo.playerSelfEntity;
            // Without a self entity or a result dialog the popup is skipped, and the collected
            // declaration is not retried later.
            if (self == null || UIResultDialog.Instance == null) return;

            if (self.isWinner)
            {
                // A winner with no LastWinningAmount is shown a win of 0.
                UIResultDialog.Instance.ShowWin(self.hasLastWinningAmount ? self.lastWinningAmount.value : 0);
            }
            else
            {
                UIResultDialog.Instance.ShowLose();
            }
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasResultDeclareCommand && entity.resultDeclareCommand.isGameOver;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.ResultDeclareCommand);
        }
    }
}
