/*
 * Turns button-click entities into scene changes. Each click plays the click sound and picks a
 * target scene for the network context. For both handled buttons it then creates a leave-room
 * command. The click entity is flagged for destruction whatever its button type.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Ludo
{
	
	public class ButtonClickHandleSystem : ReactiveSystem<LudoEntity>
	{
		private readonly Contexts _contexts;
		
		public ButtonClickHandleSystem(Contexts contexts) : base(contexts.ludo)
		{
			_contexts = contexts;
		}

		protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
		{
			return context.CreateCollector(LudoMatcher.ButtonClick);
		}

		protected override bool Filter(LudoEntity entity)
		{
			return entity.hasButtonClick;
		}

		protected override void Execute(List<LudoEntity> entities)
		{
			entities.ForEach(entity =>
			{
				AudioService.Singleton.Play(SoundType.ButtonClick);
				switch ((ButtonType) entity.buttonClick.value)
				{
					case ButtonType.BackToLobby:
					{
						// Only a tournament game whose local player has won goes back to the
						// tournament scene, and it clears the reconnect flag first. Every other
						// case goes to the dashboard.
						if (GameData.isTournament && _contexts.ludo.playerSelfEntity.isWinner)
						{
							GameData.Reconnect = false;
							_contexts.network.ReplaceSceneToLoad("Tournament");	
						}
						else
						{
							_contexts.network.ReplaceSceneToLoad("Dashboard");
						}
						_contexts.network.CreateEntity().isLeaveRoomCommand = true;
						break;
					}
					case ButtonType.ChangeTable:
					{
						// Any game type containing "classic" reloads the classic board; every
						// other type loads the plain Ludo scene.
						if (GameData.GameType.Contains("classic"))
						{
							_contexts.network.ReplaceSceneToLoad("Ludo_Classic");	
						}
						else
						{
							_contexts.network.ReplaceSceneToLoad("Ludo");
						}
						_contexts.network.CreateEntity().isLeaveRoomCommand = true;
						break;
					}	
				}

				// Set after the switch, so unknown button types are also consumed and do not
				// trigger again.
				entity.isDestroy = true;
			});
		}
	}
}
