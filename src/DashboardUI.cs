/*
 * Drives the lobby dashboard screen. On Start it shows a responsible-play dialog on first launch
 * and, after a signup flagged in PlayerPrefs, a welcome bonus dialog. Mode buttons pass a string
 * to changeCurrentModeType, which shows an alert for games whose status in
 * GameDefaults.game_settings is 0, and otherwise stores the mode and raises
 * currentSelectedTypeUpdateEvent for listeners. Whenever the object is enabled or the app regains
 * focus, a profile reload message is queued through NetworkEntityService. Escape presses and
 * profile taps are passed on to UnityEvents wired in the inspector.
 */
using DG.Tweening;
using Entitas.Unity;
using Firebase;
using Firebase.Auth;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DashboardUI : MonoBehaviour
{
    /// <summary>
    /// Each instance's Awake overwrites this, so with several instances the last one to wake is the
    /// one exposed.
    /// </summary>
    public static DashboardUI Instance;

    public Action<CurrentSelectedDashboardMode> currentSelectedTypeUpdateEvent;
    public CurrentSelectedDashboardMode _currentSelectedDashboardType;
    public GameObject noInternetPanel;
    public GameObject coinsTarget;
    public UnityEvent onEscapeClick;
    public UnityEvent onProfileClick;
    public GameObject responsiblePlayDialog;
    public GameObject welcomeBonusDialog;
    public TextMeshProUGUI welcomeBonusText;

    public enum CurrentSelectedDashboardMode
    {
        Dashboard = 0,
        Rummy = 1,
        Ludo = 2,
        Poker = 3,
    }

    void Start()
    {
        // GetInt returns 0 for a missing key, so the dialog appears once; the flag is set straight
        // after to suppress it later.
        if (PlayerPrefs.GetInt("responciblePlayDialog") == 0)
        {
            responsiblePlayDialog.SetActive(true);
            PlayerPrefs.SetInt("responciblePlayDialog", 1);
        }

        // Clearing IsSignup after showing the bonus keeps the dialog from reappearing on the next
        // Start.
        if(GameDefaults.VersionData.signup_config != null && GameDefaults.VersionData.signup_config.type == "AP" && PlayerPrefs.GetInt("IsSignup") == 1)
        {
            welcomeBonusDialog.SetActive(true);
            welcomeBonusText.text = string.Format("Congratulations you get ₹{0} as a signup bonus. You can unlock this amount while playing game.", GameDefaults.VersionData.signup_config.amount);
            PlayerPrefs.SetInt("IsSignup", 0);
        }
    }
    public void changeCurrentModeType(string type)
    {
        // A disabled game shows its message and returns early, so the stored mode stays as it was
        // and no event fires.
        if(type == "Ludo" && GameDefaults.game_settings.ludo_status == 0)
        {
            AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Ludo"), GameDefaults.game_settings.ludo_message, () => { });
            return;
        }
        else if (type == "Rummy" && GameDefaults.game_settings.rummy_status == 0)
        {
            AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Rummy"), GameDefaults.game_settings.rummy_message, () => { });
            return;
        }
        else if (type == "Poker" && GameDefaults.game_settings.poker_status == 0)
        {
            AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Poker"), GameDefaults.game_settings.poker_message, () => { });
            return;
        }
        switch (type)
        {
            case "Dashboard":
                _currentSelectedDashboardType = CurrentSelectedDashboardMode.Dashboard;
                break;
            case "Rummy":
                _currentSelectedDashboardType = CurrentSelectedDashboardMode.Rummy;
                break;
            case "Ludo":
                _currentSelectedDashboardType = CurrentSelectedDashboardMode.Ludo;
                break;
            case "Poker":
                _currentSelectedDashboardType = CurrentSelectedDashboardMode.Poker;
                break;
            // An unknown string leaves the mode unchanged, yet the event below still fires with
            // the previous value.
            default:
                break;
        }
        currentSelectedTypeUpdateEvent?.Invoke(_currentSelectedDashboardType);
    }
    private void Awake()
    {
        Instance = this;
    }
    public void PlayButtonClick()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(onEscapeClick != null)
            {
                onEscapeClick?.Invoke();
            }
        }
    }
    public void OnExitYesClick()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
        Application.Quit();
    }
    public void StartLudo()
    {
        // Contains is case-sensitive, so "classic_2p" loads Ludo_Classic while "Classic" falls
        // through to the Ludo scene.
        if (GameData.GameType.Contains("classic"))
        {
            SceneManager.LoadScene("Ludo_Classic");
        }
        else
        {
            SceneManager.LoadScene("Ludo");
        }
    }

    public void ProfileClick()
    {
        onProfileClick?.Invoke();
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null, "The Lobby");
        }
    }

    private void OnEnable()
    {
        // Treating enable as regaining focus makes the profile sync run each time the dashboard is
        // shown, not only after returning to the foreground.
        OnApplicationFocus(true);
    }

    public void LinkFacebookClick()
    {
        AuthManager.Instance.LinkFacebook();
    }

    public void LinkAppleClick()
    {
        AuthManager.Instance.LinkWithApple();
    }
}
