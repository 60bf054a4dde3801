/*
 * Groups the online systems: network setup, room join, message sending, notifications, leaving and
 * disconnect handling.
 */
namespace Ludo
{
	public sealed class NetworkSystems : Feature {
		public NetworkSystems(Contexts contexts)
		{
			Add(new InitializeNetworkSystem(contexts));
			Add(new LudoJoinRoomSystem(contexts));
			Add(new Sources.Systems.Common.Network.ObjectMessageSendSystem(contexts));

			Add(new LudoNotificationSystem(contexts));
			Add(new LeaveRoomSystem(contexts));
			Add(new DisconnectedSystem(contexts));
			
		}
	}
}
