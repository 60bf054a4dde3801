/*
 * Groups the player systems. They run in the order added, so incoming player variables are applied
 * before views are created, removed or refreshed.
 */
using Entitas;

namespace Poker
{
	public sealed class PlayerSystems : Feature
	{
		public PlayerSystems(Contexts contexts)
		{
			Add(new PlayerVariableSystem(contexts));
			Add(new AddPlayerSystem(contexts));
			Add(new PlayerLeaveSystem(contexts));
			Add(new PlayerActiveStateChangeSystem(contexts));
			Add(new PlayerProgressSystem(contexts));
			Add(new VisibleCardSystem(contexts));
		}
	}
}
