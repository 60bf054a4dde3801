/*
 * Backs the settings dialog. Each toggle handler writes a PlayerPrefs flag, then UpdateSetting
 * reads the flags back to set toggle states, global audio volume, music pause and the vibration
 * default. Notification changes are also posted to the server. UpdateSetting runs at Start and
 * once more a second later.
 */
using Proyecto26;
using UnityEngine;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;

public class SettingDialogNew : MonoBehaviour
{
    public static SettingDialogNew Instance;
    #region Private Variables

    /// <summary>
    /// Sound is stored as 1 for on. Vibration and notification are stored inverted, 0 for on, with
    /// a default of 1, so both start off on a fresh install while sound starts on.
    /// </summary>
    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    private const string PrefIsMusicOn = "pref::is::music::off";
    private const string PrefIsVibrationEffectsOn = "_vibration";
    private const string PrefIsNotificationEffectsOn = "_notification";
    private const string PrefIsLanguageEffectsOn = "LocalizeIndex";

    [SerializeField] private Toggle soundToggle;
    [SerializeField] private Toggle vibrationToggle;
    [SerializeField] private Toggle notificationToggle;
    [SerializeField] private Toggle languageToggle;

    #endregion

    #region Getters

    static bool IsSoundEffectOn => PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1;
    static bool IsMusicOn => PlayerPrefs.GetInt(PrefIsMusicOn) == 1;
    static bool IsVibrateEffectOn => PlayerPrefs.GetInt(PrefIsVibrationEffectsOn, 1) == 0;
    static bool IsNotificationEffectOn => PlayerPrefs.GetInt(PrefIsNotificationEffectsOn, 1) == 0;
    static bool IsLanguageEffectOn => PlayerPrefs.GetInt(PrefIsLanguageEffectsOn) == 1;

    #endregion

    #region Unity Callback

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        UpdateSetting();
        // Invoke finds the method by name, so renaming delayCall requires changing this string
        // too.
        Invoke("delayCall", 1f);
    }
    void delayCall()
    {
        UpdateSetting();
    }
    #endregion

    #region Methods

    void UpdateSetting()
    {
        // Sound off sets the global listener volume to 0 and also pauses music.
        AudioListener.volume = (IsSoundEffectOn) ? 1 : 0;
        soundToggle.isOn = IsSoundEffectOn;
        vibrationToggle.isOn = IsVibrateEffectOn;
        notificationToggle.isOn = IsNotificationEffectOn;
        if (languageToggle != null)
        {
            languageToggle.isOn = IsLanguageEffectOn;
        }
        GameDefaults.VIBRATION = IsVibrateEffectOn;
        AudioService.Singleton.PauseMusic(!IsSoundEffectOn);
    }
    #endregion

    #region onClick Methods

    public void OnTogglelanguage()
    {
        // The toggle on selects locale index 1 and off selects index 0, so the locale list needs
        // at least two entries when the toggle is on.
        PlayerPrefs.SetInt(PrefIsLanguageEffectsOn, languageToggle.isOn ? 1 : 0);
        LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales[PlayerPrefs.GetInt(PrefIsLanguageEffectsOn)];
        UpdateSetting();
    }

    public void OnToggleSound()
    {
        PlayerPrefs.SetInt(PrefIsSoundEffectsOn, soundToggle.isOn ? 1 : 0);
        // The music flag is written with the same value, so sound and music change together here.
        PlayerPrefs.SetInt(PrefIsMusicOn, soundToggle.isOn ? 1 : 0);
        UpdateSetting();
    }

    public void OnToggleVibration()
    {
        PlayerPrefs.SetInt(PrefIsVibrationEffectsOn, vibrationToggle.isOn ? 0 : 1);
        UpdateSetting();
    }

    public void OnToggleNotification()
    {
        PlayerPrefs.SetInt(PrefIsNotificationEffectsOn, notificationToggle.isOn ? 0 : 1);
        UpdateSetting();

        PushStatusUpdate(notificationToggle.isOn);
    }

    /// <summary>
    /// Sends push_status as bool.ToString(), which is "True" or "False". The response is ignored
    /// and failures are only logged, so the local flag stays changed either way.
    /// </summary>
    void PushStatusUpdate(bool isOn)
    {
        ConnectionConfigs connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        RestClient.Post<BaseResponse<string>>(new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "profile_update",
            SimpleForm = new System.Collections.Generic.Dictionary<string, string>()
                {{"token", GameDefaults.AUTH_KEY},
                {"push_status", isOn.ToString()}},
            EnableDebug = true
        }).Then(response =>
        {
        }).Catch(err =>
        {
            Debug.LogError(err.Message);
        });
    }

    #endregion
}
