/// <summary>
/// Groups the ludo event systems into one feature, each built from the same contexts object. The
/// feature runs its systems in the order they are added, so within one pass asset listeners hear
/// first, then game-over, game-state and the rest, and timeout listeners hear last.
/// </summary>
public sealed class LudoEventSystems : Feature
{
    public LudoEventSystems(Contexts contexts)
    {

        Add(new AnyAssetEventSystem(contexts));
        Add(new LudoAnyGameOverEventSystem(contexts));
        Add(new LudoAnyGameStateEventSystem(contexts));
        Add(new LudoAnyHandIdEventSystem(contexts));
        Add(new AnyLudoOverBallEventSystem(contexts));
        Add(new AnyLudoRemaingOverEventSystem(contexts));
        Add(new LudoPlayerChipsEventSystem(contexts));
        Add(new LudoPlayerNameEventSystem(contexts));
        Add(new LudoPlayerProfilePicEventSystem(contexts));
        Add(new LudoAnyResetGameEventSystem(contexts));
        Add(new LudoAnyRoomBootEventSystem(contexts));
        Add(new LudoAnyRoomPotAmountEventSystem(contexts));
        Add(new LudoAnySlotEventSystem(contexts));
        Add(new LudoAnyStartCountDownEventSystem(contexts));
        Add(new LudoAnyTimeEventSystem(contexts));
        Add(new TimeoutsEventSystem(contexts));
    }
}
