/*
 * One waiting-room player slot: SetPlayer shows a player's name, profile picture, winner icon and
 * exit marker. ResetPlayer clears them back to the default image.
 */
using Rummy;
using TMPro;
using UnityEngine;

public class UITournamentPlayerWaitionRoom : MonoBehaviour {
    public TextMeshProUGUI playerNameText;
    public NetworkRawImage imgProfilePic;

    public GameObject winnerIcon;
    public GameObject leaveObj;
    private Texture _defaultUserSprite;

    private void OnEnable() {
        // This runs before ResetPlayer on each enable, so a reset restores whatever texture the
        // image had at that moment.
        _defaultUserSprite = imgProfilePic.texture;
        ResetPlayer();
    }

    public void SetPlayer(TournamentPlayer data) {
        playerNameText.text = data.name;
        imgProfilePic.SetImageUrl(data.profilePic);
        winnerIcon.SetActive(data.winner);
        leaveObj.SetActive(data.isPlayerExit);
    }

    public void ResetPlayer() {
        imgProfilePic.texture = _defaultUserSprite;
        playerNameText.text = "";
        winnerIcon.SetActive(false);
        leaveObj.SetActive(false);
    }
}
