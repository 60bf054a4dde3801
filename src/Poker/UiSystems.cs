/*
 * Groups the poker UI systems in their run order, from bet buttons and win effects to pot display
 * and countdown.
 */
namespace Poker
{
    public sealed class UiSystems : Feature
    {
        public UiSystems(Contexts contexts)
        {
            Add(new BetButtonsPanelSystem(contexts));
            Add(new WinParticlesEmitSystem(contexts));
            Add(new BetButtonsHideShowSystem(contexts));
            Add(new DealerSymbolHideShowSystem(contexts));
            Add(new MoveCommissionPointsSystem(contexts));
            Add(new PotPointsDisplaySystem(contexts));
            Add(new CountDownTimerSystem(contexts));
        }
    }
}
