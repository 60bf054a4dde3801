/*
 * Bridges the SmartFox connection to the tournament context. Extension responses become network
 * variable entities or error toasts. Room and user variables become RoomVariable and
 * PlayerVariable entities in the tournament context. Each user becomes a player entity keyed by
 * the user name, with TournamentController.Instance attached as the listener for its seat, name
 * and picture. The base class calls these overrides, and the reconnect panel is shown and hidden
 * through the refs stored in the context.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Tournament
{
    /// <summary>
    /// Mirrors the tournament lobby room into the tournament context: room and user variables
    /// become RoomVariable and PlayerVariable entities, and every user in the room a player.
    /// </summary>
    public class InitializeNetworkSystem : BaseNetworkSystem
    {
        public InitializeNetworkSystem(Contexts contexts) : base(contexts)
        {
            IsCreatePlayer = true;
        }

        protected override void OnExtensionResponse(BaseEvent evt)
        {
            // The base class handles the response first. The commands below are handled on top of
            // that, and any other command is ignored here.
            base.OnExtensionResponse(evt);

            ISFSObject data = (ISFSObject)evt.Params["params"];
            string cmd = (string)evt.Params["cmd"];

            switch (cmd)
            {
                case "chips":
                    // The chips value arrives as a double and is truncated by the int cast. For
                    // example, 1250.75 becomes 1250.
                    _contexts.network.CreateEntity().AddIntVar("chips", (int)data.GetDouble("chips"));
                    break;
                case "error":
                    Toast.Instance.ShowError(data.GetUtfString("message"));
                    break;
                case "sync_profile":
                    // The whole sync_profile object is stored as a network variable, keyed by the
                    // command name.
                    _contexts.network.CreateEntity().AddSFSObjectVar(cmd, data);
                    break;
            }
        }

        protected override void ShowReconnectUi()
        {
            // Reads the panel from the refs that TournamentController stores before building the
            // systems. A missing panel is skipped.
            GameObject panel = _contexts.tournament.refs.Value.noInternetPanel;
            if (panel != null) panel.SetActive(true);
        }

        protected override void HideReconnectUi()
        {
            GameObject panel = _contexts.tournament.refs.Value.noInternetPanel;
            if (panel != null) panel.SetActive(false);
        }

        protected override void CreateUserVariableEntity(User user, UserVariable var)
        {
            // The user name is the key here, matching the PlayerId given in CreatePlayerEntity, so
            // GetEntityWithPlayerId can link the variable to its player.
            _contexts.tournament.CreateEntity().AddPlayerVariable(user.Name, var);
        }

        protected override void CreateRoomVariableEntity(RoomVariable var)
        {
            _contexts.tournament.CreateEntity().AddRoomVariable(var);
        }

        protected override void CreatePlayerEntity(User user)
        {
            TournamentEntity entity = _contexts.tournament.CreateEntity();
            entity.isPlayer = true;
            entity.isPlayerSelf = user.IsItMe;
            entity.AddPlayerId(user.Name);
            // The seat follows the player's variables, so the controller listens before they arrive.
            entity.AddPlayerPlaceListener(TournamentController.Instance);
            entity.AddTournamentPlayerNameListener(TournamentController.Instance);
            entity.AddTournamentPlayerProfilePicListener(TournamentController.Instance);
            // The player name starts as the SmartFox user name.
            entity.AddPlayerName(user.Name);
        }

        protected override bool IsPlayerEntityExist(string userId)
        {
            return _contexts.tournament.GetEntityWithPlayerId(userId) != null;
        }

        protected override bool IsPlayerEntitySelf(string userId)
        {
            TournamentEntity entity = _contexts.tournament.GetEntityWithPlayerId(userId);
            // An unknown id counts as not self.
            return entity != null && entity.isPlayerSelf;
        }

        protected override void RemovePlayer(string userId)
        {
            TournamentEntity entity = _contexts.tournament.GetEntityWithPlayerId(userId);
            if (entity != null)
            {
                // Only the isPlayer flag is cleared. The entity keeps its PlayerId, so
                // IsPlayerEntityExist still returns true for this id, and sync_players no longer
                // marks it as a winner.
                entity.isPlayer = false;
            }
        }

        protected override void RoomJoined()
        {
            Loading.Instance.Hide();
        }
    }
}
