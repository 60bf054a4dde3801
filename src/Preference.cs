/*
 * Sound effect and music switches stored in PlayerPrefs, where 1 means on and a missing key
 * defaults to on. Each switch has an on image and an off image. The image matching the current
 * state gets the grayscale material and the other is cleared, both on enable and after each click.
 * It also opens store, mail and web URLs from GameConstants and shares through WhatsApp.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

public class Preference : MonoBehaviour
{
    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    private const string PrefIsMusicOn = "pref::is::music::off";

    /// <summary>
    /// Both properties read PlayerPrefs on every access, so the stored value is always the source
    /// of truth.
    /// </summary>
    private static bool IsMusicOn => PlayerPrefs.GetInt(PrefIsMusicOn, 1) == 1;
    private static bool IsSoundEffectOn => PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1;

    public GameConstants gameConstants;

    public Material grayScaleMaterial;
    public Image gameSoundOnImage;
    public Image gameSoundOffImage;

    public Image gameMusicOnImage;
    public Image gameMusicOffImage;

    private void OnEnable()
    {
        if (IsSoundEffectOn)
        {
            gameSoundOffImage.material = null;
            gameSoundOnImage.material = grayScaleMaterial;
        }
        else
        {
            gameSoundOffImage.material = grayScaleMaterial;
            gameSoundOnImage.material = null;
        }

        if (IsMusicOn)
        {
            gameMusicOffImage.material = null;
            gameMusicOnImage.material = grayScaleMaterial;
        }
        else
        {
            gameMusicOffImage.material = grayScaleMaterial;
            gameMusicOnImage.material = null;
        }
    }

    public void OnGameSoundOnButtonClick()
    {
        // Clicking the option already in effect does nothing.
        if (IsSoundEffectOn) return;

        PlayerPrefs.SetInt(PrefIsSoundEffectsOn, 1);
        gameSoundOffImage.material = null;
        gameSoundOnImage.material = grayScaleMaterial;
    }

    public void OnGameSoundOffButtonClick()
    {
        if (!IsSoundEffectOn) return;

        // Only the preference is written; no audio call is made for sound effects here.
        PlayerPrefs.SetInt(PrefIsSoundEffectsOn, 0);
        gameSoundOffImage.material = grayScaleMaterial;
        gameSoundOnImage.material = null;
    }

    public void OnGameMusicOnButtonClick()
    {
        if (IsMusicOn) return;

        PlayerPrefs.SetInt(PrefIsMusicOn, 1);
        // Right after storing 1 this evaluates to false, so music is told not to pause; the off
        // handler stores 0 and passes true.
        AudioService.Singleton.PauseMusic(PlayerPrefs.GetInt(PrefIsMusicOn, 0) == 0);
        gameMusicOffImage.material = null;
        gameMusicOnImage.material = grayScaleMaterial;
    }

    public void OnGameMusicOffButtonClick()
    {
        if (!IsMusicOn) return;

        PlayerPrefs.SetInt(PrefIsMusicOn, 0);
        AudioService.Singleton.PauseMusic(PlayerPrefs.GetInt(PrefIsMusicOn, 0) == 0);
        gameMusicOffImage.material = grayScaleMaterial;
        gameMusicOnImage.material = null;
    }

    public void OnMoreGameButtonClick()
    {
    }

    public void OnRateUsButtonClick()
    {
        // Open Rate us
        var url = SingletonScriptableObject<GameConstants>.Instance.StoreUrl;
        Application.OpenURL(url);
    }

    public void OnKidsModeButtonClick()
    {
    }
    public void OnSupportButtonClick()
    {
        // Open mail
        var url = SingletonScriptableObject<GameConstants>.Instance.MailTo;
        Application.OpenURL(url);       
    }

    public void OnWebButtonClick()
    {
        var url = SingletonScriptableObject<GameConstants>.Instance.WebUrl;
        Application.OpenURL(url);
    }

    public void OnAboutGameButtonClick()
    {
    }

    public void OnHowToPlayButtonClick()
    {
    }

    public void OnFacebookShareButtonClick()
    {
    }

    public void OnWhatsappShareButtonClick()
    {
        // Sharing is offered only when the WhatsApp package target exists on the device; otherwise
        // an error toast is shown.
        if (NativeShare.TargetExists("com.whatsapp"))
        {
            var share = new NativeShare()
                .AddTarget("com.whatsapp")
                .SetTitle(Application.productName)
                .SetText(gameConstants.AppShareText)
                .SetCallback((result, shareTarget) =>
                {
                    // Only a result of Shared sends the AppShare message to the lobby room. Other
                    // results, such as a cancelled share, send nothing.
                    if (result != NativeShare.ShareResult.Shared) return;

                    var obj = new SFSObject();
                    obj.PutUtfString("type", "whatsapp");
                    NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.AppShare, obj, RoomType.TheLobby.GetName());
                });
            share.Share();
        }
        else
        {
            Toast.Instance.ShowError("WhatsApp not installed!");
        }
    }
}
