/*
 * Publishes a VersionData through GameDefaults: the whole object, plus its app links, contact
 * details, admin fee, game settings and ad URLs.
 */
using Proyecto26;
using UnityEngine;

public class GameVersionController : Singleton<GameVersionController>
{
    public void SetData(VersionData data)
    {
        GameDefaults.VersionData = data;

        GameDefaults.IPALink = data.apple_link;
        GameDefaults.APKLink = data.apk_link;
        GameDefaults.WHATSUPNO = data.number;
        GameDefaults.CONTACTEMAIL = data.email;
        // A null bot_config throws here, before the toll-free number and the ad URLs are stored.
        GameDefaults.AdminFee = data.bot_config.admin_room_fee;
        GameDefaults.game_settings = data.game_settings;

        GameDefaults.TOLLFREENO = data.toll_free_number;

        GameDefaults.CustomAdUrl = data.custom_ad_url;
        GameDefaults.CustomAdRedirectLink = data.custom_ad_redirect_url;

        Debug.LogError("Number : " + data.number);
    }
}
