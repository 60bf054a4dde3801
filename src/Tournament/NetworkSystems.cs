using Sources.Systems.Common.Network;

namespace Tournament
{
    /// <summary>
    /// Connection side of the tournament lobby, run in the order added.
    /// </summary>
    public sealed class NetworkSystems : Feature
    {
        public NetworkSystems(Contexts contexts)
        {
            Add(new InitializeNetworkSystem(contexts));
            Add(new ObjectMessageSendSystem(contexts));
            Add(new LeaveRoomSystem(contexts));
            Add(new DisconnectedSystem(contexts));
        }
    }
}
