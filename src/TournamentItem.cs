/*
 * Shows one tournament row and handles its join button. Bind stores the tournament data and fills
 * in the player count, fee, prize and start date and time. It also records whether the local
 * player is already in the tournament. onJoinClick posts a join request only when the player is
 * not in. A successful join or an existing membership stores the tournament in GameData and loads
 * the Tournament scene.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Proyecto26;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class TournamentItem : MonoBehaviour
{
    public GameObject Parent;

    public TextMeshProUGUI textTime;
    public TextMeshProUGUI textDate;
    public Text textPlayer;
    public Text textFee;
    public Text textWinAmount;

    public Button cloneButton;
    public bool isIamInTournament;

    private TournamentData _data;

    public void Bind(TournamentData data, bool isInTournament)
    {
        _data = data;
        // Shows joined players over total players, so 3 joined of 4 gives 3/4.
        textPlayer.text = data.players.Count.ToString() + "/" + data.total_player.ToString();
        textWinAmount.text = data.win_amount.ToString();
        textFee.text = data.fees.ToString();
        var startTime = data.start_time;
        // The dd\nMMM format puts the day and the abbreviated month on two lines; t is the current
        // culture's short time pattern.
        var dateText = startTime.FromUnixTime().ToString("dd\nMMM");
        var timeText = startTime.FromUnixTime().ToString("t");
        Debug.LogError("Data Time ==> "+ startTime+" :: "+dateText+" :: "+timeText);
        textDate.text = dateText;
        textTime.text = timeText;
        isIamInTournament = isInTournament;
        // Drops the listener of an earlier Bind, so a reused row starts the join once per click.
        cloneButton.onClick.RemoveAllListeners();
        cloneButton.onClick.AddListener(() => { onJoinClick(); });
    }

    public void onJoinClick()
    {
        // The flag is set before the request so repeated taps do not send more joins; a rejected
        // or failed join clears it again.
        if (!isIamInTournament)
        {
            isIamInTournament = true;
            var configs = Contexts.sharedInstance.network.connectionConfigs.value;
            var requestHelper = new RequestHelper
            {
                Uri = configs.apiUrl + "tournament/join",
                SimpleForm = new Dictionary<string, string>
                {
                    {"token", GameDefaults.AUTH_KEY},
                    {"code", _data.code},
                },
                EnableDebug = true,
            };
            RestClient.Post<BaseResponse<string>>(requestHelper)
                .Then(response =>
                {
                    // A successful join goes straight to the lobby, and the flag stays set.
                    if ((Status)response.status == Status.Success)
                    {
                        startTournament();
                    }
                    else
                    {
                        isIamInTournament = false;
                        AlertDialog.Instance.Show("Alert", response.message, () => { });
                    }
                })
                .Catch(err =>
                {
                    isIamInTournament = false;
                    Debug.LogError(err.Message);
                });
            return;
        }

        // A player already in the tournament skips the request and enters the lobby.
        startTournament();
    }

    private void startTournament()
    {
        // Stores the tournament's player total, fee, code, prize and start time in GameData before
        // the scene changes.
        GameData.PlayTournament(_data.total_player, _data.fees, _data.code, _data.win_amount,_data.start_time);
        Loading.Instance.Show("Loading..");
        StartTournamentLobby();
    }

    public void StartTournamentLobby()
    {
        // Loads the scene by name, so a scene called Tournament must be in the build.
        SceneManager.LoadScene("Tournament");
    }
}
