/*
 * Groups the room systems. InitializeRoomSystem creates the room entity at start.
 * RoomVariableSystem copies server room-variable changes onto that entity or into static game
 * data. Each change arrives as a RoomVariable carrier entity, which is processed once and then
 * flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Tournament
{
	public sealed class RoomSystems : Feature
	{
		public RoomSystems( Contexts contexts )
		{
			// Added first so its Initialize creates the room entity before RoomVariableSystem ever
			// reads roomEntity.
			Add(new InitializeRoomSystem( contexts ));
			Add(new RoomVariableSystem( contexts ));
		}
	}
	
	public class InitializeRoomSystem : IInitializeSystem
	{
		private readonly Contexts _contexts;

		public InitializeRoomSystem( Contexts contexts )
		{
			_contexts = contexts;
		}

		public void Initialize()
		{
			// This flagged entity is the one later read back through roomEntity.
			_contexts.tournament.CreateEntity().isRoom = true;
		}
	}

	public class RoomVariableSystem : ReactiveSystem<TournamentEntity>
	{
		private readonly Contexts _contexts;

		public RoomVariableSystem( Contexts contexts ) : base( contexts.tournament )
		{
			_contexts = contexts;
		}

		protected override void Execute( List<TournamentEntity> entities )
		{
			TournamentEntity roomEntity = _contexts.tournament.roomEntity;
			entities.ForEach(entity =>
			{
				Sfs2X.Entities.Variables.RoomVariable changedVar = entity.roomVariable.value;

				// A null variable is skipped, but its carrier is still destroyed below.
				if (changedVar != null)
				{
					Debug.LogError("RoomVariableSystem : Name : " + changedVar.Name );
					switch ( ( changedVar ).Name )
					{
						case "time":
							// Calls the controller's StartTournamentFlag first, then stores the
							// seconds in Time. Together with GameState, this feeds
							// CountDownTimerSystem.
							TournamentController.Instance.StartTournamentFlag();
							roomEntity.ReplaceTime(changedVar.GetIntValue());
							break;
						case "gameState":
							roomEntity.ReplaceGameState(changedVar.GetStringValue());
							break;
						case "boot":
							// Convert.ToSingle turns the raw value, whether int or double, into a
							// float.
							roomEntity.ReplaceRoomBoot(System.Convert.ToSingle(changedVar.Value));
							break;

						case "tournament_code":
							GameData.tournamentLobbyCode = changedVar.GetStringValue();
							break;
						case "tournament_players_sync":
							// Skips the player sync when no TournamentController instance exists.
							if (TournamentController.Instance != null)
							{
								TournamentController.Instance.sync_players(changedVar.Value.ToString());
							}
							break;
					}

				}

				// Runs for every carrier, including unmatched names.
				entity.isDestroy = true;
			});
		}

		protected override bool Filter( TournamentEntity entity ) => entity.hasRoomVariable;

		protected override ICollector<TournamentEntity> GetTrigger( IContext<TournamentEntity> context ) =>
			context.CreateCollector(TournamentMatcher.RoomVariable);
	}
}
