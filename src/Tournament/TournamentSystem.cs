/*
 * Assembles the tournament systems into one Feature. Entitas runs each phase's systems in the
 * order added, so NetworkSystems comes first and DestroySystem and TearDownSystem come last.
 */
using Entitas;

namespace Tournament
{
    public class TournamentSystem : Feature
    {
        public TournamentSystem(Contexts contexts)
        {
            Add(new NetworkSystems(contexts));
            Add(new RoomSystems(contexts));
            Add(new GameOverSystem(contexts));
            Add(new PlayerSystems(contexts));
            Add(new TournamentEventSystems(contexts));
            Add(new NetworkEventSystems(contexts));
            Add(new SFSCommonSystem(contexts));
            Add(new DestroySystem(contexts));
            Add(new TearDownSystem(contexts));
        }
    }
}
