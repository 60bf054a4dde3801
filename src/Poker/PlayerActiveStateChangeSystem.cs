/*
 * Each frame, sets every viewed player's view to active or inactive from the PlayerActive flag.
 */
using Entitas;

namespace Poker
{
	public class PlayerActiveStateChangeSystem : IExecuteSystem
	{
		private readonly IGroup<PokerEntity> _players;

		public PlayerActiveStateChangeSystem(Contexts contexts)
		{
			_players = contexts.poker.GetGroup(PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.PlayerView));
		}

		public void Execute()
		{
			foreach (var player in _players)
			{
				player.playerView.Value.SetViewActive(player.isPlayerActive);
			}
		}
	}
}
