
/*
 * Groups player systems in run order, from variables and seating through chips, leaving, dice and
 * progress to token animations, moves and score.
 */
namespace Ludo
{
    
    public sealed class PlayerSystems : Feature {
        public PlayerSystems(Contexts contexts)
		{
			Add(new PlayerVariableSystem(contexts));
			Add(new AddPlayerSystem(contexts));
			Add(new PrivateRoomPlayerSystem(contexts));
			Add(new ChangePlayerChipsSystem(contexts));
			Add(new PlayerLeaveSystem(contexts));
			Add(new EnableDiceSystem(contexts));
			Add(new PlayerProgressSystem(contexts));
			Add(new RollDiceAnimationSystem(contexts));
			Add(new TokensHintAnimationSystem(contexts));
			Add(new TokenMoveSystem(contexts));
			Add(new PlayerScoreSystem(contexts));
		}
    }
}
