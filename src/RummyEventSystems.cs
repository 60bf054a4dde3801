/// <summary>
/// Groups the rummy event systems into one feature, each built from the same contexts object. The
/// feature runs its systems in the order they are added: declared and declaring listeners first,
/// then card distribution, game-over, game-state and hand id, then the per-player systems,
/// including points and profile picture. Sit-out, reset, boot, selected-card, slot, countdown and
/// time listeners come last, so reordering these lines changes the order of notifications within
/// one pass.
/// </summary>
public sealed class RummyEventSystems : Feature
{
    public RummyEventSystems(Contexts contexts)
    {

        Add(new DeclaredEventSystem(contexts));
        Add(new AnyDeclaringEventSystem(contexts));
        Add(new RummyAnyDistributeCardEventSystem(contexts));
        Add(new RummyAnyGameOverEventSystem(contexts));
        Add(new RummyAnyGameStateEventSystem(contexts));
        Add(new RummyAnyHandIdEventSystem(contexts));
        Add(new RummyPlayerCardsEventSystem(contexts));
        Add(new RummyPlayerChipsEventSystem(contexts));
        Add(new RummyPlayerLastActionEventSystem(contexts));
        Add(new RummyPlayerNameEventSystem(contexts));
        Add(new RummyPlayerPackEventSystem(contexts));
        Add(new PlayerPointsEventSystem(contexts));
        Add(new RummyPlayerProfilePicEventSystem(contexts));
        Add(new RummyAnyPlayerSitOutEventSystem(contexts));
        Add(new RummyAnyResetGameEventSystem(contexts));
        Add(new RummyAnyRoomBootEventSystem(contexts));
        Add(new AnySelectedCardsEventSystem(contexts));
        Add(new RummyAnySlotEventSystem(contexts));
        Add(new RummyAnyStartCountDownEventSystem(contexts));
        Add(new RummyAnyTimeEventSystem(contexts));
    }
}
