/*
 * At Start, sets the sibling OpenBrowser's url to the rummy guide link from game settings, or an
 * empty string when that link is null.
 */
using UnityEngine;

public class RummyGuideURLUpdate : MonoBehaviour
{
    OpenBrowser _openBrowser;

    void Start()
    {
        this._openBrowser = this.GetComponent<OpenBrowser>();

        this.updateData();
    }
    void updateData()
    {
        var url = GameDefaults.game_settings.rummy_guide_link ?? "";

        this._openBrowser.url = url;
    }
}
