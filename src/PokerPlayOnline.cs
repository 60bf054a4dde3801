/*
 * Runs the poker play-online screen. onShow opens the canvas and fetches the blind levels for a
 * public or private table from the server. The plus and minus buttons step through those levels,
 * and PlayNowClick joins a table. A public table loads the poker scene directly with the chosen
 * blinds. A private table first asks the server to create a room, then opens the join-own-room
 * dialog with the reply. OnAmountSelect copies the entry at _amountIndex into the blind fields
 * that PlayNowClick reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proyecto26;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class PokerRoomDetail
{
    /// <summary>
    /// OnAmountSelect copies sb into _smallBlinds and bb into _bigBlinds.
    /// </summary>
    public float bb;
    public float sb;
}

public class PokerPlayOnline : MonoBehaviour
{
    public GameObject Canvas;

    public TextMeshProUGUI winAmountTxt;

    public Button ButtonPlus;
    public Button ButtonMinus;

    /// <summary>
    /// Index into lstOfCreateRoomDetail; it is reset to 0 on each onShow and kept in range by the
    /// plus and minus handlers.
    /// </summary>
    private int _amountIndex = 0;

    private bool _isPublicTable = true;

    public List<PokerRoomDetail> lstOfCreateRoomDetail = new List<PokerRoomDetail>();

    /// <summary>
    /// Defaults until a level is selected; the wallet check and private room creation both read
    /// these values.
    /// </summary>
    private float _smallBlinds = 5, _bigBlinds = 10;

    public GameObject JoinOwnRoomUI;

    public void onShow(bool isPublic)
    {
        _isPublicTable = isPublic;
        Canvas.SetActive(true);
        _amountIndex = 0;
        StartCoroutine(setData());
    }

    IEnumerator setData()
    {
        lstOfCreateRoomDetail.Clear();
        // Waits one frame after clearing the list, before the loading overlay appears and the
        // request is sent.
        yield return null;

        Loading.Instance.Show("Loading..");
        var connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        var authKey = GameDefaults.AUTH_KEY;

        // Posts the auth token and table type as a form; the reply's data is the list of blind
        // levels.
        var requestHelper = new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "game/poker/table_value",
            SimpleForm = new Dictionary<string, string>
            {
                {"token", authKey},
                {"table_type", _isPublicTable ? "public" : "private"}
            },
            EnableDebug = true
        };
        RestClient.Post<BaseResponse<List<PokerRoomDetail>>>(requestHelper)
            .Then(response =>
            {
                // Only a success status replaces the list and shows the level at index 0; other
                // statuses just hide the loading overlay.
                if ((Status)response.status == Status.Success)
                {   
                    lstOfCreateRoomDetail = response.data;
                    OnAmountSelect();
                    Loading.Instance.Hide();
                }

                Loading.Instance.Hide();
            }).Catch(err =>
            {
                Debug.LogError("Catch Error : " + err);
                Loading.Instance.Hide();
                Toast.Instance.ShowError(err.Message);
            });
    }

    public void OnAmountPlus()
    {
        // Steps up but stops at the last index; with 3 levels, index 2 stays 2.
        _amountIndex = _amountIndex + 1 == lstOfCreateRoomDetail.Count ? lstOfCreateRoomDetail.Count - 1 : _amountIndex + 1;
        OnAmountSelect();
    }

    public void OnAmountMinus()
    {
        // Steps down, never below 0.
        _amountIndex = _amountIndex - 1 < 0 ? 0 : _amountIndex - 1;
        OnAmountSelect();
    }

    public void OnAmountSelect()
    {
        // Plus is enabled only below the last index and minus only above 0, matching the clamping.
        ButtonPlus.interactable = _amountIndex < lstOfCreateRoomDetail.Count - 1;
        ButtonMinus.interactable = _amountIndex > 0;

        _smallBlinds = lstOfCreateRoomDetail[_amountIndex].sb;
        _bigBlinds = lstOfCreateRoomDetail[_amountIndex].bb;

        // A negative small blind shows "0" instead of the pair, for example sb -1; the blind
        // fields still take the entry's values.
        if (lstOfCreateRoomDetail[_amountIndex].sb > -1)
        {
            winAmountTxt.text = _smallBlinds.ToString() + " / " +_bigBlinds.ToString();
        }
        else
        {
            winAmountTxt.text = "0";
        }
    }

    public void PlayNowClick()
    {
        // Stops with an error toast when profile data has not loaded, because the wallet check
        // below reads it.
        if (!ProfileData.Initialized)
        {
            Toast.Instance.ShowError("Some thing went wrong! Try again.");
            return;
        }

        // The wallet must hold at least four small blinds; small blind 5 needs 20.
        var minAmountRequire = _smallBlinds * 4;
        if (ProfileData.TotalWalletAmount < minAmountRequire)
        {
            AlertDialog.Instance.Show("Alert", "Min Amount Required to Play is ₹" + minAmountRequire.ToString(), () => { });
            return;
        }
        
        if (_isPublicTable)
        {
            PublicRoomJoin();    
        }
        else
        {
            StartCoroutine(PrivateRoomJoin());
        }

    }

    private void PublicRoomJoin()
    {
        Loading.Instance.Show("Loading..");
        // Hands the chosen blinds to GameData before loading the poker scene; the public join
        // makes no request here.
        GameData.PlayPokerOnline(_smallBlinds, _bigBlinds);
        OrientationManager.LoadPoker();
    }

    IEnumerator PrivateRoomJoin()
    {
        yield return null;

        Loading.Instance.Show("Loading..");
        var connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        var authKey = GameDefaults.AUTH_KEY;

        // Asks the server to create a private room with the selected blinds, sent as form strings.
        var requestHelper = new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "game/poker/create_private_room",
            SimpleForm = new Dictionary<string, string>
            {
                {"token", authKey},
                {"small_blind", _smallBlinds.ToString()},
                {"big_blind", _bigBlinds.ToString()}
            },
            EnableDebug = true
        };
        RestClient.Post<BaseResponse<PrivateRoomCreateData>>(requestHelper)
            .Then(response =>
            {
                if ((Status)response.status == Status.Success)
                {
                    Loading.Instance.Hide();
                    // JoinOwnRoomUI is activated first, then the dialog's static instance receives
                    // the room data.
                    JoinOwnRoomUI.SetActive(true);
                    JoinOwnRoomDialog.Instance.SetPokerData(response.data);
                }
                
                Loading.Instance.Hide();
            }).Catch(err =>
            {
                Debug.LogError("Catch Error : " + err);
                Loading.Instance.Hide();
                Toast.Instance.ShowError(err.Message);
            });
    }
}
