/// <summary>
/// Collects nine tournament and player event systems into one Entitas Systems group, giving each
/// the same Contexts; Systems runs its children in the order they were added, so this listing fixes
/// the order in which they run.
/// </summary>
public sealed class TournamentEventSystems : Feature {
    public TournamentEventSystems(Contexts contexts) {
        Add(new TournamentAnyGameOverEventSystem(contexts));
        Add(new TournamentAnyGameStateEventSystem(contexts));
        Add(new TournamentPlayerNameEventSystem(contexts));
        Add(new PlayerPlaceEventSystem(contexts));
        Add(new TournamentPlayerProfilePicEventSystem(contexts));

        Add(new TournamentAnyResetGameEventSystem(contexts));
        Add(new TournamentAnyRoomBootEventSystem(contexts));
        Add(new TournamentAnyStartCountDownEventSystem(contexts));
        Add(new TournamentAnyTimeEventSystem(contexts));
    }
}
