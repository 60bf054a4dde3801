/*
 * Connects the rummy table to the shared networking base class by turning its callbacks into rummy
 * context entities. Initialize shows a joining message and creates a BootAmountSelected entity
 * with GameData.Points, unless GameData.Reconnect is set. JoinRoomSystem reacts to that entity,
 * sends the join request and destroys the entity. Later callbacks create player, user-variable and
 * room-variable entities, and toggle the no-internet panel. Server "error" replies become a toast,
 * and joining the room hides the loading overlay.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Rummy
{
    public class InitializeNetworkSystem : BaseNetworkSystem
    {
        public InitializeNetworkSystem(Contexts contexts) : base(contexts) { IsCreatePlayer = true; }

        public override void Initialize()
        {
            base.Initialize();

            // A reconnect finds the room already joined.
            if (GameData.Reconnect)
            {
                return;
            }

            Loading.Instance.Show(GameData.PrivateRoom
                                      ? LocalizeFontManager.Instance.GetStringFor("Joining private room..")
                                      : LocalizeFontManager.Instance.GetStringFor("Joining public room.."));
            // JoinRoomSystem sends the private code when GameData.PrivateRoom is set, and these
            // points otherwise.
            _contexts.rummy.CreateEntity().AddBootAmountSelected(GameData.Points);
        }

        protected override void OnExtensionResponse(BaseEvent evt)
        {
            base.OnExtensionResponse(evt);

            ISFSObject data = (ISFSObject)evt.Params["params"];
            // Only the "error" command is handled here, and its text is read from the "message"
            // key of the params object.
            if ((string)evt.Params["cmd"] == "error")
            {
                Toast.Instance.ShowError(data.GetUtfString("message"));
            }
        }

        protected override void ShowReconnectUi()
        {
            _contexts.rummy.refs.Value.noInternetPanel.SetActive(true);
        }

        protected override void HideReconnectUi()
        {
            _contexts.rummy.refs.Value.noInternetPanel.SetActive(false);
        }

        protected override void CreateUserVariableEntity(User user, UserVariable var)
        {
            _contexts.rummy.CreateEntity().AddPlayerVariable(user.Name, var);
        }

        protected override void CreateRoomVariableEntity(RoomVariable @var)
        {
            _contexts.rummy.CreateEntity().AddRoomVariable(@var);
        }

        protected override void CreatePlayerEntity(User user)
        {
            Debug.Log($"Creating entity: Id[{user.Id}] Name[{user.Name}] Me[{user.IsItMe}]");
            RummyEntity entity = _contexts.rummy.CreateEntity();
            entity.isPlayer = true;
            entity.isPlayerSelf = user.IsItMe;
            // The id and the name are both user.Name, so lookups by player id in this class match
            // on the user name.
            entity.AddPlayerId(user.Name);
            entity.AddPlayerName(user.Name);
            entity.AddPlayerChips(0);
        }

        protected override bool IsPlayerEntityExist(string userId)
        {
            return _contexts.rummy.GetEntityWithPlayerId(userId) != null;
        }

        protected override bool IsPlayerEntitySelf(string userId)
        {
            // This throws if no entity has the id, so callers must first check
            // IsPlayerEntityExist.
            return _contexts.rummy.GetEntityWithPlayerId(userId).isPlayerSelf;
        }

        protected override void RemovePlayer(string userId)
        {
            RummyEntity user = _contexts.rummy.GetEntityWithPlayerId(userId);
            // The entity is kept with only its isPlayer flag cleared, so GetEntityWithPlayerId
            // still finds it afterwards. A missing entity throws here, as in IsPlayerEntitySelf.
            user.isPlayer = false;
            if (user.hasPlayerView)
            {
                user.playerView.Value.SetPlayer(false);
            }
        }

        protected override void RoomJoined()
        {
            Loading.Instance.Hide();
        }
    }
}
