/*
 * Groups the room systems, with InitializeRoomSystem first so the room entity exists before room
 * variables are applied.
 */
using Entitas;

namespace Poker
{
	public sealed class RoomSystems : Feature
	{
		public RoomSystems(Contexts contexts)
		{
			Add(new InitializeRoomSystem(contexts));
			Add(new RoomVariableSystem(contexts));
			Add(new CardShowSystem(contexts));
			Add(new CommunityCardsDisplaySystem(contexts));
		}
	}
}
