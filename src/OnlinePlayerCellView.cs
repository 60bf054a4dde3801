/*
 * A scroller cell that shows a room's fee, its live user count, and its player count with the
 * localized word for player.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class OnlinePlayerCellView : EnhancedScrollerCellView
{
    public Text PlayerCount;
    public Text money;
    public Text liveUsers;

    public void SetData(OnlinePlayerData playerData)
    {
        money.text = playerData.roomFee.ToString();
        liveUsers.text = playerData.count.ToString();
        PlayerCount.text = playerData.players.ToString() + " " + LocalizeFontManager.Instance.GetStringFor("Player");
    }
}
