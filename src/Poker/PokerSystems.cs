/*
 * Root feature for the poker scene. It runs its child features in the order added, with
 * DestroySystem and TearDownSystem last.
 */
using Entitas;
using UnityEngine;

namespace Poker
{
	public sealed class PokerSystems : Feature
	{
		public PokerSystems(Contexts contexts)
		{
			Add(new ButtonClickHandleSystem(contexts));
			Add(new NetworkSystems(contexts));
			Add(new RoomSystems(contexts));
			Add(new PlayerSystems(contexts));
			Add(new UiSystems(contexts));
			Add(new NetworkEventSystems(contexts));
			Add(new PokerEventSystems(contexts));
			Add(new SFSCommonSystem(contexts));
			Add(new DestroySystem(contexts));
			Add(new TearDownSystem(contexts));
		}
	}
}
