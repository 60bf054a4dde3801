/*
 * Each frame, turns every viewed player's dealer symbol on or off to match the PlayerDealer flag.
 */
using Entitas;

namespace Poker
{
	public class DealerSymbolHideShowSystem : IExecuteSystem
	{
		private readonly IGroup<PokerEntity> _players;

		public DealerSymbolHideShowSystem(Contexts contexts)
		{
			_players = contexts.poker.GetGroup(PokerMatcher.AllOf(PokerMatcher.Player, PokerMatcher.PlayerView));
		}

		public void Execute()
		{
			foreach (PokerEntity player in _players)
			{
				player.playerView.Value.dealerSymbol.SetActive(player.isPlayerDealer);
			}
		}
	}
}
