/*
 * Holds static settings shared across the game: server-supplied links, contact numbers, fees,
 * feature flags, and the stored auth and push identifiers. Most are plain in-memory values, while
 * PUSHID and AUTH_KEY are persisted. The contact-number setters notify listeners through static
 * actions.
 */
using System;
using OBTATIA;
using UnityEngine;
using UnityEngine.Localization.Settings;
using UnityEngine.SceneManagement;

public static class GameDefaults {
    public const int VERSION = 9;

    public static string FireBase_Token;

    public static string FireBaseToken {
        get => FireBase_Token;
        set => FireBase_Token = value;
    }

    private static string New_version_Link;
    public static string NewversionLink {
        get => New_version_Link;
        set => New_version_Link = value;
    }

    private static string pushid;
    /// <summary>
    /// Every read reloads the value from PlayerPrefsX, so the backing field only mirrors the last
    /// read or write; writes are saved at once.
    /// </summary>
    public static string PUSHID {
        get {
            PlayerPrefsX.GetString("pushid", out pushid);
            return pushid;
        }
        set {
            pushid = value;
            PlayerPrefsX.SetString("pushid", value);
            PlayerPrefsX.Save();
        }
    }

    private static string auth_key;
    /// <summary>
    /// Uses the same persistence as PUSHID, under the "auth_key" key. The requests in this code
    /// send this value as their token field.
    /// </summary>
    public static string AUTH_KEY {
        get {
            PlayerPrefsX.GetString("auth_key", out auth_key);
            return auth_key;
        }
        set {
            auth_key = value;
            PlayerPrefsX.SetString("auth_key", value);
            PlayerPrefsX.Save();
        }
    }

    private static bool _vibration;

    public static bool VIBRATION {
        get => _vibration;
        set {
            if (value) {
                _vibration = true;

            } else {
                _vibration = false;

            }
        }
    }

    private static string whatsupno;
    public static string WHATSUPNO {
        get => whatsupno;
        // Listeners run after the new value is stored, so they can read WHATSUPNO directly; with
        // no subscriber, nothing is called.
        set {
            whatsupno = value;
            if(null != WhatsAppNumberUpdate)
                WhatsAppNumberUpdate();
        }
    }

    private static string contactemail;
    public static string CONTACTEMAIL {
        get => contactemail;
        set => contactemail = value;
    }

    private static string APK_Link;
    public static string APKLink {
        get => APK_Link;
        set => APK_Link = value;
    }

    private static string IPA_Link;
    public static string IPALink {
        get => IPA_Link;
        set => IPA_Link = value;
    }

    private static int Admin_fee;
    public static int AdminFee {
        get => Admin_fee;
        set => Admin_fee = value;
    }
    private static string tollFreeno;

    public static string TOLLFREENO {
        get => tollFreeno;
        set
        {
            tollFreeno = value;
            if(null != TollFreeNumberUpdate)
                TollFreeNumberUpdate();
        }
    }

    public static string CustomAdUrl { get; set; }
    public static string CustomAdRedirectLink { get; set; }

    public static VersionData VersionData { get; set; }

    public static System.Action WhatsAppNumberUpdate;
    public static System.Action TollFreeNumberUpdate;

    public static gameSettings game_settings;

    /// <summary>
    /// These flags start enabled and change only if other code sets them.
    /// </summary>
    public static bool isLudoEnable = true;
    public static bool isRummyEnable = true;
    public static bool isPokerEnable = true;
}
