/*
 * Serializable shapes for a version and configuration payload, whose field names match the payload
 * keys so Unity's serializer can map them by name.
 */
using System;
using UnityEngine;

[System.Serializable]
public class VersionData
{
   /// <summary>
   /// Stored as text, like the is_*_enable fields, not as a bool.
   /// </summary>
   public string undermaintenance;
   public int value;
   public int version_code_android;
   public int version_code_ios;
   public string note;
   public string apk_link;
   public string email;
   public string number;
   public string android_link;
   public string apple_link;
   public string apk_fsl_link;
   public string apple_fsl_link;
   public bool fsl_game_update;
   public gameSettings game_settings;
   public configData bot_config;
   public string toll_free_number;
   public string custom_ad_url;
   public string custom_ad_redirect_url;
   public string release_note;
   public string release_note_title;
   public string release_note_button_text; 
   public string is_ludo_enable;
   public string is_rummy_enable;
   public string is_poker_enable;
   public SignupConfig signup_config;
}

[System.Serializable]
public class SignupConfig
{
    public int amount;
    public string type;
}

[System.Serializable]
public class gameSettings
{
    /// <summary>
    /// Each game has an integer status paired with a message string.
    /// </summary>
    public int ludo_status;
    public string ludo_message;
    public int rummy_status;
    public string rummy_message;
    public int poker_status;
    public string poker_message;
    public int rummy_guide_status;
    public string rummy_guide_link;
}

[System.Serializable]
public class configData
{
    public int admin_room_fee;
}
