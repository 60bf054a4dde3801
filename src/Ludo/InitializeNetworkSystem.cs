/*
 * Ludo side of the shared network layer, built on SmartFox events. The base class calls the
 * overrides here to turn server users, variables and extension messages into ludo or network
 * entities. It also toggles the reconnect panel and publishes the local character after joining.
 * Other systems react to the entities it creates.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using UnityEngine;
using UserVariables = Sfs2X.Entities.Variables;

namespace Ludo
{
	public class InitializeNetworkSystem : BaseNetworkSystem
	{
		public InitializeNetworkSystem(Contexts contexts) : base(contexts)
		{
			// Flag read by the base class; set before base.Initialize runs.
			IsCreatePlayer = true;
		}

		public override void Initialize()
		{
			base.Initialize();
			Debug.LogError("InitializeNetworkSystem : Initialize : isReconnect ?? "+GameData.Reconnect+" :: "+GameData.isTournament);
			// Reconnects and tournaments skip the join flow, so no loading screen or entry-fee
			// entity is created for them.
			if(GameData.Reconnect || GameData.isTournament)
				return;
			Loading.Instance.Show(GameData.PrivateRoom?LocalizeFontManager.Instance.GetStringFor("Joining private room.."):LocalizeFontManager.Instance.GetStringFor("Joining public room.."));
			// The entry-fee entity is what starts the room join for a normal public or private
			// game.
			Contexts.sharedInstance.ludo.CreateEntity().AddBootAmountSelected(GameData.EntryFee);
			
		}


		/// <summary>
		/// Dispatches extension messages by their "cmd" string; unknown commands are ignored after
		/// the base handling. The method is async void, so callers do not wait for the delayed
		/// error path.
		/// </summary>
		protected override async void OnExtensionResponse(BaseEvent evt)
		{
			base.OnExtensionResponse(evt);
			var data = (ISFSObject) evt.Params["params"];
			var cmd = (string)evt.Params["cmd"];
			switch (cmd)
			{
				case "chips":
				{
					_contexts.network.CreateEntity().AddIntVar("chips", data.GetInt("chips"));
					break;
				}

				case "notification":
				{
					_contexts.ludo.CreateEntity().AddNotification(data);
					break;
				}
				
				// A departing user keeps its entity but loses the player flag; unknown usernames
				// are ignored.
				case "user_leaved":
				{
					var username = data.GetUtfString("username");
					var entity = _contexts.ludo.GetEntityWithPlayerId(username);
					if(entity == null)
						break;
					entity.isPlayer = false;
					break;
				}
				
				case "send_emoji":
				{
					EmojiManager.Instance.ShowEmoji(data);
					break;
				}
				
				case "error":
				{
					Toast.Instance.ShowError(data.GetUtfString("message"));
					// Only errors that carry "back_to_lobby" leave the room, after a two-second
					// pause so the toast can be read.
					if (data.ContainsKey("back_to_lobby"))
					{
						await Task.Delay(TimeSpan.FromSeconds(2));
						Debug.LogError("ReplaceScreen 1:: ");

						_contexts.network.ReplaceSceneToLoad("Dashboard");
						_contexts.network.CreateEntity().isLeaveRoomCommand = true;
					}

					break;
				}
			}
		}

        protected override void ShowReconnectUi()
        {
			Contexts.sharedInstance.ludo.teenPattiRefs.value.noInternetPanel.SetActive(true);
        }

        protected override void HideReconnectUi()
        {
			Contexts.sharedInstance.ludo.teenPattiRefs.value.noInternetPanel.SetActive(false);
        }

        /// <summary>
        /// Each user variable update becomes its own entity, keyed by user name, for the player
        /// systems to apply.
        /// </summary>
        protected override void CreateUserVariableEntity(User user, UserVariable var)
		{
			_contexts.ludo.CreateEntity().AddPlayerVariable(user.Name, var);
		}

		protected override void CreateRoomVariableEntity(UserVariables.RoomVariable var)
		{
			_contexts.ludo.CreateEntity().AddRoomVariable(var);
		}

		/// <summary>
		/// New players start with zero chips, zero last win and inactive; the self flag comes from
		/// the server user.
		/// </summary>
		protected override void CreatePlayerEntity(User user)
		{
			var entity = _contexts.ludo.CreateEntity();
			entity.isPlayer = true;
			entity.isPlayerSelf = user.IsItMe;
			entity.AddPlayerId(user.Name);
			entity.AddPlayerName(user.Name);
			entity.AddPlayerChips(0);
			entity.isPlayerActive = false;
			entity.AddLastWinningAmount(0);
        }

		protected override bool IsPlayerEntityExist(string userId)
		{
			return _contexts.ludo.GetEntityWithPlayerId(userId) != null;
		}

		protected override bool IsPlayerEntitySelf(string userId)
		{
			// Looks the entity up by id and reads its self flag directly.
			return _contexts.ludo.GetEntityWithPlayerId(userId).isPlayerSelf;
		}

		protected override void RemovePlayer(string userId)
		{
			var entity = _contexts.ludo.GetEntityWithPlayerId(userId);
            if (entity == null) return;
            entity.isPlayer = false;
        }

		/// <summary>
		/// After joining, the stored character, "Boy" if none was saved, is sent as the
		/// "characterName" user variable so other clients see it.
		/// </summary>
		protected override void RoomJoined()
		{
			var character = PlayerPrefs.GetString("Character","Boy");
			var userVar = new SFSUserVariable("characterName", character);
			_sfs.Send(new SetUserVariablesRequest(new[] {userVar}));
            Loading.Instance.Hide();
            ColorSelector.Instance.SetColor(GameData.SelectedColor);
        }
	}
}
