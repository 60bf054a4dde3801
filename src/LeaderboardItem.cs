/*
 * Fills one leaderboard row with rank, name, points and profile picture, or with placeholders when
 * there is no record.
 */
using UnityEngine;
using TMPro;

public class LeaderboardItem : MonoBehaviour
{
    public TextMeshProUGUI textIndex;
    public TextMeshProUGUI textName;
    public NetworkRawImage playerProfileImage;
    public TextMeshProUGUI textPoints;

    public Texture defaultTexture;


    public void Bind(int index, LeaderboardData data)
    {
        if (data == null)
        {
            // Reset blanks the index, which is then set to the rank so empty slots still show
            // their position.
            Reset();
            textIndex.text = index + "";
            return;
        }


        textIndex.text = $"{index}" ?? "";
        textName.text = data.username;

        textPoints.text = data.points.ToString() + " " + LocalizeFontManager.Instance.GetStringFor("Points");

        playerProfileImage.SetImageUrl(data.profilepic);
    }

    void Reset()
    {
        textIndex.text = "";
        textName.text = "---";
        playerProfileImage.texture = defaultTexture;
        textPoints.text = "---";
    }

}
