/*
 * Records the chosen play mode, builds GameData.GameType from a variation code and the selected
 * game type, then opens the matching panel.
 */
using UnityEngine;


public class GameVariation : MonoBehaviour
{
    public GameObject panel;
    public GameObject playonline, playWithFriends, playVsComputer;

    private string _mode = "";

    public void showOnlineMode()
    {
        _mode = "playonline";
        onVariationButtionClick("s6");
    }
    public void showPlayWithFriends()
    {
        _mode = "playWithFriends";
        onVariationButtionClick("s6");
    }
    public void showVsComputer()
    {
        _mode = "playVsComputer";
        onVariationButtionClick("s6");
    }

    /// <summary>
    /// Example: code "s6" with dialog type "classic" gives "s6_classic"; any other type, not only
    /// "cricket", gives "s6_cricket".
    /// </summary>
    public void onVariationButtionClick(string gameType)
    {
        if (GameTypeSelectionDialog.Instance.gameType == "classic")
        {
            gameType += "_classic";
        }
        else
        {
            gameType += "_cricket";
        }
        GameData.GameType = gameType;
        Debug.Log("GameVariation ===> " + GameData.GameType);
        // Online mode opens through UIPlayOnline.onShow instead of SetActive, and the other two
        // panels are hidden because _mode matches neither.
        if (_mode == "playonline")
        {
            playonline.GetComponent<UIPlayOnline>().onShow(true);
        }
        playWithFriends.SetActive(_mode=="playWithFriends");
        playVsComputer.SetActive(_mode=="playVsComputer");
    }
    
}
