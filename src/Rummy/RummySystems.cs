/*
 * Builds the rummy Feature. The order of the Add calls is the order in which the systems run each
 * frame.
 */
using Sources.Systems.Common.Network;

namespace Rummy
{
    /// <summary>
    /// Network first (join, server variables into components), then the views, then events and
    /// the destroy pass.
    /// </summary>
    public sealed class RummySystems : Feature
    {
        public RummySystems(Contexts contexts)
        {
            Add(new InitializeNetworkSystem(contexts));
            Add(new InitializeRoomSystem(contexts));
            Add(new JoinRoomSystem(contexts));
            Add(new ObjectMessageSendSystem(contexts));
            Add(new LeaveRoomSystem(contexts));
            Add(new DisconnectedSystem(contexts));
            // Room variables are applied before player variables, so PlayerVariableSystem's check
            // for a room game state already sees a gameState that arrived in the same frame.
            Add(new RoomVariableSystem(contexts));
            Add(new PlayerVariableSystem(contexts));
            Add(new AddPlayerSystem(contexts));
            Add(new TableCardsSystem(contexts));
            Add(new HandSystem(contexts));
            Add(new NetworkEventSystems(contexts));
            Add(new RummyEventSystems(contexts));
            Add(new SFSCommonSystem(contexts));
            // Runs after the event systems, so ResetGame and GameOver entities that are created
            // already flagged isDestroy reach their listeners before being removed.
            Add(new DestroySystem(contexts));
            Add(new TearDownSystem(contexts));
        }
    }
}
