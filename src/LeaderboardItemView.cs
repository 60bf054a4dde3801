/*
 * Fills one leaderboard row from a player record and the rank passed by the caller, showing name,
 * points and rank as text and loading the profile picture from its URL.
 */
using TMPro;
using UnityEngine;

public class LeaderboardItemView : MonoBehaviour
{
    public TextMeshProUGUI playerNameText;
    public TextMeshProUGUI playerScoreText;
    public TextMeshProUGUI playerRankText;
    public NetworkRawImage playerProfileImage;

    public void Bind(PlayerDetailsVM playerDetails,int rank)
    {
        playerNameText.text = playerDetails.userName;
        playerScoreText.text = playerDetails.points.ToString();
        playerRankText.text = rank.ToString();
        playerProfileImage.SetImageUrl(playerDetails.profileUrl);
    }
}
