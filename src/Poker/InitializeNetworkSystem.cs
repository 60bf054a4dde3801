/*
 * Poker side of the shared network system. On initialize it runs the base setup and, unless
 * reconnecting, shows a localized joining message and creates a boot-amount entity from the small
 * blinds. Extension responses go to the base first and are then routed by command name into
 * network or poker entities, toasts or player flags; unknown commands are ignored. The other
 * overrides are the hooks the base uses for reconnect UI, user and room variables, and player
 * entities keyed by user name.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;
using Common;
using Common.Language;

namespace Poker
{
    public class InitializeNetworkSystem : BaseNetworkSystem
    {
        /// <summary>
        /// Set in the constructor, so the flag is already true when the base Initialize runs.
        /// </summary>
        public InitializeNetworkSystem(Contexts contexts) : base(contexts) { IsCreatePlayer = true; }
        
        public override void Initialize()
        {
            base.Initialize();
            
            // A reconnect returns after the base setup, so no loading overlay is shown and no
            // second boot-amount entity is made.
            if(GameData.Reconnect)
            {
                return;
            }

            Loading.Instance.Show(GameData.PrivateRoom
                                      ? LocalizeFontManager.Instance.GetStringFor("Joining private room..")
                                      : LocalizeFontManager.Instance.GetStringFor("Joining public room.."));
            Contexts.sharedInstance.poker.CreateEntity().AddBootAmountSelected(GameData.SmallBlinds);
        }

        protected override void OnExtensionResponse(BaseEvent evt)
        {
            base.OnExtensionResponse(evt);

            ISFSObject data = (ISFSObject)evt.Params["params"];
            string cmd      = (string)evt.Params["cmd"];
            
            switch (cmd)
            {
                case "chips":
                    // Chips arrive as a double and the cast truncates, so 1234.9 becomes 1234.
                    _contexts.network.CreateEntity().AddIntVar("chips", (int)data.GetDouble("chips"));
                    break;
                case "notification":
                    _contexts.poker.CreateEntity().AddNotification(data);
                    break;
                case "error":
                    Toast.Instance.ShowError(data.GetUtfString("message"));
                    break;
                case "user_left":
                    string id            = data.GetUtfString("username");
                    // Player ids are set from user names when entities are created, so the
                    // payload's username is the lookup key; an unknown name is ignored.
                    PokerEntity leftUser = _contexts.poker.GetEntityWithPlayerId(id);
                    if(leftUser != null)
                    {
                        // The entity is kept and only loses its Player flag; RemovePlayer does the
                        // same.
                        leftUser.isPlayer = false;
                    }
                    break;
                case "send_tips_response":
                    bool sendSuccess = data.GetBool("success");
                    string sendMessage = data.GetUtfString("message");
                    if(sendSuccess)
                    {
                        // The thank-you names InputManager.SelectedTip, the amount last tapped,
                        // not a value from the response.
                        Toast.Instance.ShowSuccess(string.Format(LanguageManager.GetString("tip_message", "Thank you for {0} point tip.."), InputManager.Instance.SelectedTip));
                    }
                    else
                    {
                        Toast.Instance.ShowError(sendMessage);
                    }
                    break;
                case "sync_profile":
                    // The command name itself, "sync_profile", becomes the variable key.
                    _contexts.network.CreateEntity().AddSFSObjectVar(cmd, data);
                    break;
            }
        }

        protected override void ShowReconnectUi()
        {
            _contexts.poker.refs.Value.noInternetPanel.SetActive(true);
        }

        protected override void HideReconnectUi()
        {
            _contexts.poker.refs.Value.noInternetPanel.SetActive(false);
        }

        protected override void CreateUserVariableEntity(User user, UserVariable var)
        {
            _contexts.poker.CreateEntity().AddPlayerVariable(user.Name, var);
        }

        protected override void CreateRoomVariableEntity(RoomVariable @var)
        {
            _contexts.poker.CreateEntity().AddRoomVariable(@var);
        }

        protected override void CreatePlayerEntity(User user)
        {
            // New players start inactive with zero chips, and both their id and display name come
            // from the user name.
            Debug.Log($"Creating entity: Id[{user.Id}] Name[{user.Name}] Me[{user.IsItMe}]");
            PokerEntity entity = _contexts.poker.CreateEntity();
            entity.isPlayer    = true;
            entity.isPlayerSelf = user.IsItMe;
            entity.AddPlayerId(user.Name);
            entity.AddPlayerName(user.Name);
            entity.AddPlayerChips(0);
            entity.isPlayerActive = false;
        }

        protected override bool IsPlayerEntityExist(string userId)
        {
            return _contexts.poker.GetEntityWithPlayerId(userId) != null;
        }

        protected override bool IsPlayerEntitySelf(string userId)
        {
            // Precondition: the entity must exist, because a missing id makes the lookup null and
            // reading the flag then throws.
            return _contexts.poker.GetEntityWithPlayerId(userId).isPlayerSelf;
        }

        protected override void RemovePlayer(string userId)
        {
            PokerEntity user = _contexts.poker.GetEntityWithPlayerId(userId);
            if(user != null)
            {
                user.isPlayer = false;
            }
        }

        protected override void RoomJoined()
        {
            Loading.Instance.Hide();
        }
    }
}
