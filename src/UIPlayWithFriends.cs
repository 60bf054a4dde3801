/*
 * Handles the play-with-friends panel. Creating a private table posts the chosen player count and
 * entry fee to game/create_table and opens the own-room dialog with the returned data. Joining
 * sends a numeric room code straight to GameData and loads the Ludo scene. The entry fee is parsed
 * from the selected dropdown option's text, and the player count comes from the other dropdown's
 * index.
 */
using Ludo.Data;
using Proyecto26;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Room details returned by create_table, kept as strings and handed to JoinOwnRoomDialog together
/// with the game type.
/// </summary>
[Serializable]
public class PrivateRoomCreateData
{
    public string room;
    public string no_of_players;
    public string room_fee;
    public string code;
}

public class UIPlayWithFriends : MonoBehaviour
{    
	public TextMeshProUGUI entryAmountText;
	public TMP_InputField privateCodeInput;
	public GameObject notEnoughChipsPanel;
    public Text entryAmountTextNew;
    public Dropdown dropDownofAmount;
    public Text txtCreatedRoomInfo;

    int _playerCount = 2;
    int _selectedEntryAmount;

    string gametype = "";
    public GameObject JoinOwnRoomUI;
    private void OnEnable()
    {
        gametype = GameData.GameType;

        // int.TryParse sets the amount to 0 when the option text is not a plain integer, so such
        // an option reads as a zero fee.
        if(dropDownofAmount != null)
			int.TryParse(dropDownofAmount.options[dropDownofAmount.value].text.ToString(), out _selectedEntryAmount);
    }

    public void OnAmountSelect()
    {
        int.TryParse(dropDownofAmount.options[dropDownofAmount.value].text.ToString(), out _selectedEntryAmount);
    }

    public void OnPlayerSelect(Dropdown dropDownObj)
    {
        // Option index 0 gives 2 players, 1 gives 3 and 2 gives 4.
        _playerCount = 2 + dropDownObj.value;
    }

	public void OnCreateRoomClick()
	{
        OnCreatePrivateTableClick();
	}

    public void OnCreatePrivateTableClick()
    {
        OnAmountSelect();
        // The fee is checked against both wallets combined. Example: a fee of 50 with 20 in each
        // wallet is refused, since 50 > 40.
        if (_selectedEntryAmount > ProfileData.WinWallet + ProfileData.MainWallet)
        {
            Toast.Instance.ShowError("Not enough amount in both wallet to create the game.");
            return;
        }
        var connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        var request = new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "game/create_table",
            SimpleForm = new Dictionary<string, string>()
            {
                { "token", GameDefaults.AUTH_KEY },
                { "user_id", ProfileData.USERID },
                { "no_of_players", _playerCount.ToString() },
                { "room_fee", _selectedEntryAmount.ToString() },
                { "is_private","true" }
            },
            EnableDebug = true
        };
		RestClient.Post<BaseResponse<PrivateRoomCreateData>>(request)
			.Then(response =>
				{
				if ((Status)response.status == Status.Success)
				{
                    JoinOwnRoomUI.SetActive(true);
                    JoinOwnRoomDialog.Instance.SetData(response.data, gametype);
                }
				else
				{
                    txtCreatedRoomInfo.text = response.message;
				}
                Loading.Instance.Hide();
            })
			.Catch(err =>
			{
				Loading.Instance.Hide();
				Debug.LogError("Catch Error : " + err);
				Toast.Instance.ShowError(err.Message);
			});
    }

    public void OnJoinRoomClick()
	{
        string code = privateCodeInput.text.Trim();

        if (string.IsNullOrWhiteSpace(code))
        {
            Toast.Instance.ShowError("Enter private code!!");
            return;
        }

        // The parse only decides acceptance, and the trimmed text itself is passed on. So "0042"
        // is accepted and sent as "0042", while "42a" is rejected.
        if (int.TryParse(code, out var value))
        {
            // Joining passes a player count of 2 and whatever fee was last selected.
            GameData.PlayWithFriend(code, 2, _selectedEntryAmount, gametype);
            StartLudo();
        }
        else
        {
            Toast.Instance.ShowError("Enter valid private code!!");
        }
    }

    public void StartLudo()
    {
        // The scene choice is a case-sensitive substring test on the game type.
        if (GameData.GameType.Contains("classic"))
            SceneManager.LoadScene("Ludo_Classic");
        else
            SceneManager.LoadScene("Ludo");
    }
}
