/// <summary>
/// Groups the poker event systems into one feature, each built from the same contexts object. The
/// feature runs its systems in the order they are added: bet and card listeners first, then
/// game-over, game-state, hand id and the per-player systems, with sit-out, reset, pot, slot,
/// countdown and time listeners last. Changing this order changes which listeners are notified
/// first within one pass.
/// </summary>
public sealed class PokerEventSystems : Feature
{
    public PokerEventSystems(Contexts contexts)
    {

        Add(new AnyCurrentBetEventSystem(contexts));
        Add(new PokerAnyDistributeCardEventSystem(contexts));
        Add(new PokerAnyGameOverEventSystem(contexts));
        Add(new PokerAnyGameStateEventSystem(contexts));
        Add(new PokerAnyHandIdEventSystem(contexts));
        Add(new PendingBetEventSystem(contexts));
        Add(new PokerPlayerCardsEventSystem(contexts));
        Add(new PokerPlayerChipsEventSystem(contexts));
        Add(new PokerPlayerLastActionEventSystem(contexts));
        Add(new PokerPlayerNameEventSystem(contexts));
        Add(new PokerPlayerPackEventSystem(contexts));
        Add(new PokerAnyPlayerSitOutEventSystem(contexts));
        Add(new PokerAnyResetGameEventSystem(contexts));
        Add(new PokerAnyRoomPotAmountEventSystem(contexts));
        Add(new PokerAnySlotEventSystem(contexts));
        Add(new PokerAnyStartCountDownEventSystem(contexts));
        Add(new PokerAnyTimeEventSystem(contexts));
    }
}
