/*
 * Creates or joins private rummy tables. Creating re-reads the entry amount from the dropdown and
 * checks it against both wallets combined. It then posts the table settings and, on success, opens
 * the join dialog with the returned room data. Joining validates the code, stores it with the last
 * parsed amount and loads the rummy scene.
 */
using System.Collections.Generic;
using Proyecto26;
using Sfs2X.Requests;
using TMPro;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class RummyUIPlayWithFriends : MonoBehaviour
{
    /// <summary>
    /// Defaults to 2 and is otherwise set from the player dropdown as 2 plus the selected index.
    /// </summary>
    private int _playerCount = 2;
    public TextMeshProUGUI entryAmountText;
    public TMP_InputField privateCodeInput;
    public GameObject notEnoughChipsPanel;


    public UnityEngine.UI.Text entryAmountTextNew;
    public UnityEngine.UI.Dropdown dropDownofAmount;
    public UnityEngine.UI.Text txtCreatedRoomInfo;

    private int _selectedEntryAmount;

    public GameObject JoinOwnRoomUI;

    void OnEnable()
    {
        if (dropDownofAmount != null)
        {
            // A failed parse sets the amount to 0. For example, an option "500" gives 500, but
            // "₹500" gives 0.
            int.TryParse(dropDownofAmount.options[dropDownofAmount.value].text, out _selectedEntryAmount);
        }
    }

    public void OnAmountSelect()
    {
        int.TryParse(dropDownofAmount.options[dropDownofAmount.value].text, out _selectedEntryAmount);
    }

    public void OnPlayerSelect(UnityEngine.UI.Dropdown dropDownObj)
    {
        // Index 0 gives 2 players and index 2 gives 4, so the dropdown options must be listed in
        // that order.
        _playerCount = 2 + dropDownObj.value;
    }


    public void OnCreateRoomClick()
    {
        OnCreatePrivateTableClick();
    }

    public void OnCreatePrivateTableClick()
    {
        // Re-reads the dropdown at click time so the amount checked and sent matches what is on
        // screen.
        OnAmountSelect();

        // Compares against the sum of both wallets. For example, 300 win plus 150 main allows 450
        // but rejects 500.
        if (_selectedEntryAmount > ProfileData.WinWallet + ProfileData.MainWallet)
        {
            Toast.Instance.ShowError("Not enough amount in both wallet to create the game.");
            return;
        }

        ConnectionConfigs connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;

        // The form carries the auth token, user, player count and fee, and always marks the table
        // as private.
        RequestHelper requestHelper = new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "game/create_table",
            SimpleForm = new Dictionary<string, string>
            {
                {"token", GameDefaults.AUTH_KEY},
                {"user_id", ProfileData.USERID},
                {"no_of_players", _playerCount.ToString()},
                {"room_fee", _selectedEntryAmount.ToString()},
                {"is_private", "true"}
            },
            EnableDebug = true
        };

        var Req = RestClient.Post<BaseResponse<PrivateRoomCreateData>>(requestHelper)
            .Then(response =>
            {
                // Success shows the join-own-room UI filled with the new room's data; otherwise
                // the server message is written to the info text.
                if ((Status)response.status == Status.Success)
                { 
                   JoinOwnRoomUI.SetActive(true);
                   JoinOwnRoomDialog.Instance.SetRummyData(response.data);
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
                // The error message is shown to the user as well as logged.
                Toast.Instance.ShowError(err.Message);
            });

    }

    /// <summary>
    /// The amount sent is the one last parsed on enable or on amount selection; it isn't re-read
    /// here.
    /// </summary>
    public void OnJoinRoomClick()
    {

        string code = privateCodeInput.text.Trim();
        if (string.IsNullOrWhiteSpace(code))
        {
            Toast.Instance.ShowError("Enter private code!!");
            return;
        }
        UnityEngine.Debug.LogError("Rummy private room join :: "+ code +" :: "+_selectedEntryAmount);
        if (int.TryParse(code, out int privateCode))
        {
            GameData.PlayWithFriend(code, 2, _selectedEntryAmount);
            StartRummy();
        }
        else
        {
            Toast.Instance.ShowError("Enter valid private code!!");
        }
    }
    /// <summary>
    /// Shows the loader before the rummy scene load starts.
    /// </summary>
    public void StartRummy()
    {
        Loading.Instance.Show("Loading..");
        OrientationManager.LoadRummy();
    }
}
