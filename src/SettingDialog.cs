/*
 * Keeps the music and sound-effect switches in PlayerPrefs as 1 (on) or 0 (off), with both
 * defaulting to on. Each label names the action a click will take. The language dropdown index is
 * cast directly to the Language enum.
 */
using Common.Language;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingDialog : MonoBehaviour
{
    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    /// <summary>
    /// Whatever the key text says, IsMusicOn treats a stored 1 as music playing.
    /// </summary>
    private const string PrefIsMusicOn = "pref::is::music::off";

    public TextMeshProUGUI soundEffectsText;
    public TextMeshProUGUI musicText;

    public TMP_Dropdown languageSelectionDropdown;

    private static bool IsMusicOn => PlayerPrefs.GetInt(PrefIsMusicOn, 1) == 1;

    private static bool IsSoundEffectOn => PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1;

    public void Start()
    {
        // The label shows the opposite of the current state, so music that is on reads "Music
        // Off".
        musicText.SetText(IsMusicOn ? "Music Off" : "Music On");
        soundEffectsText.SetText(IsSoundEffectOn ? "Sound Effects Off" : "Sound Effects On");
        
        // The dropdown options must follow the enum's order for this cast and the one in
        // OnLanguageValueChanged to agree.
        languageSelectionDropdown.value = (int)LanguageManager.GetLanguage();
    }

    public void OnLogoutClick()
    {
        // Signs out, closes the server connection, then returns to the Login scene.
        Singleton<AuthManager>.Instance.SignOut();
        Contexts.sharedInstance.network.connection.value.Disconnect();
        SceneManager.LoadScene("Login");
    }

    public void OnMusicClick()
    {
        // Flips the stored flag, for example from 1 to 0. The label below is computed from the new
        // value.
        PlayerPrefs.SetInt(PrefIsMusicOn, IsMusicOn ? 0 : 1);

        musicText.SetText(IsMusicOn ? "Music Off" : "Music On");
        // After the flip, a stored 0 means music is off, so PauseMusic receives true. The default
        // is never used because the key was just set.
        AudioService.Singleton.PauseMusic(PlayerPrefs.GetInt(PrefIsMusicOn, 0) == 0);
    }

    public void OnSoundEffectClick()
    {
        PlayerPrefs.SetInt(PrefIsSoundEffectsOn, IsSoundEffectOn ? 0 : 1);
        soundEffectsText.SetText(IsSoundEffectOn ? "Sound Effects Off" : "Sound Effects On");
    }

    public void OnLanguageValueChanged(int value)
    {
        LanguageManager.SetLanguage((Language) value);
    }

}
