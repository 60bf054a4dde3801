/*
 * Bundles the poker network systems into one feature. As Entitas systems they are initialized and
 * executed in the order added, starting with InitializeNetworkSystem.
 */
using Sources.Systems.Common.Network;

namespace Poker
{
    public sealed class NetworkSystems : Feature
    {
        public NetworkSystems(Contexts contexts)
        {
            Add(new InitializeNetworkSystem(contexts));
            Add(new JoinRoomSystem(contexts));
            Add(new ObjectMessageSendSystem(contexts));
            Add(new NotificationSystem(contexts));
            Add(new LeaveRoomSystem(contexts));
            Add(new DisconnectedSystem(contexts));
        }
    }
}
