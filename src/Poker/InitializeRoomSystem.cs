/*
 * Creates the room entity at startup with a default turn time of 20, which later room variables
 * replace.
 */
using Entitas;

namespace Poker
{
	public class InitializeRoomSystem : IInitializeSystem
	{
		private readonly Contexts _contexts;

		public InitializeRoomSystem(Contexts contexts)
		{
			_contexts = contexts;
		}
		
		public void Initialize()
		{
			PokerEntity e = _contexts.poker.CreateEntity();
			e.isRoom = true;
			e.AddTurnTime(20);
		}
	}
}
