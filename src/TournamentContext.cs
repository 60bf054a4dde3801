/*
 * Builds the Tournament entity context: component count and names from the lookup, creation index
 * starting at 0, safe reference counting, and TournamentEntity instances.
 */
using Entitas;

public sealed partial class TournamentContext : Context<TournamentEntity> {
    public TournamentContext() : base(
        TournamentComponentsLookup.TotalComponents,
        0,
        new ContextInfo(
            "Tournament",
            TournamentComponentsLookup.componentNames,
            TournamentComponentsLookup.componentTypes
        ),
        entity => new SafeAERC(entity),
        () => new TournamentEntity()
    ) { }
}
