/*
 * Entry points for UI buttons; the two click handlers queue button-click entities for the click
 * handling system.
 */
using UnityEngine;

namespace Ludo
{
	
	public class InputManager : MonoBehaviour
	{
		public void PlayButtonClickSound()
		{
			AudioService.Singleton.Play(SoundType.ButtonClick);
		}

		public void OnBackToLobbyClick()
		{
			Contexts.sharedInstance.ludo.CreateEntity()
				.AddButtonClick(ButtonType.BackToLobby);
		}

		public void OnChangeTable()
		{
			Contexts.sharedInstance.ludo.CreateEntity()
				.AddButtonClick(ButtonType.ChangeTable);
		}
		
	}
}
