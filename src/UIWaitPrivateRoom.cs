/*
 * Button handlers for the Ludo private-room waiting screen. Start sends a StartPrivateGame command
 * through NetworkEntityService, and the share buttons play a click sound, one of them also showing
 * a "Coming soon..." toast.
 */
using Ludo;
using UnityEngine;

public class UIWaitPrivateRoom : MonoBehaviour
{
    public GameConstants gameConstants;

    public GameObject facebookInvitePanel;

    

    public void OnStartGameClick()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.StartPrivateGame, null);
    }

    public void OnShareFacebookButtonClick()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);

        Toast.Instance.ShowSuccess("Coming soon...");

    }

    public void OnShareWhatsAppButtonClick()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
    }

    public void OnShareButtonClick()
    {
        
    }
}
