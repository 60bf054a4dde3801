/*
 * Shows the end-of-game dialog when a player gains the Winner flag. In robot mode it shows at the
 * first winner and reports whether that winner is a robot. In pass and play it waits until only
 * one player without Winner remains, then lists every name by winRank.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Offline
{
    public class WinUISystem : ReactiveSystem<LudoEntity>
    {
        public WinUISystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        readonly Contexts _contexts;

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                if (entity.isWinner)
                {
                    if (GameData.Robot)
                    {
                        UIResultDialog.Instance.ShowRobotResult(entity.isRobot);
                    }
                    else
                    {
                        // Players that still lack the Winner flag; the dialog shows only when
                        // exactly one is left.
                        var activePlayers = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player).NoneOf(LudoMatcher.Winner));
                        if (activePlayers.Length == 1)
                        {
                            UIResultDialog.Instance.ShowPassAndPlay(_contexts.ludo.GetEntities(LudoMatcher.Player)
                            .OrderBy(x => x.winRank.Value).Select(x => x.playerName.value).ToList());
                        }
                    }
                }
            });
        }

        protected override bool Filter(LudoEntity entity) => entity.isPlayer;

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Winner).AddedOrRemoved());
        }
    }
}
