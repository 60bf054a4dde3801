/*
 * Holds one private room's code, fee, player count and game kind, shares an invitation for it, and
 * joins it. SetData (Ludo), SetRummyData or SetPokerData fills in the code and the isLudo/isPoker
 * flags. JoinRoom uses those flags to choose the game. It checks the two wallets against the fee,
 * passes the room to GameData.PlayWithFriend, and loads the matching game.
 */
using UnityEngine;

public class JoinOwnRoomDialog : MonoBehaviour
{
    /// <summary>
    /// Instance is set in Awake, so it points to the most recently awakened instance.
    /// </summary>
    public static JoinOwnRoomDialog Instance;

    public UnityEngine.UI.Text txtCode;

    bool isLudo = true;
    bool isPoker;

    /// <summary>
    /// These defaults are used until a SetData call parses new values.
    /// </summary>
    int _roomFee = 20;
    int _noOfPlayer = 2;
    string _roomCode = "";

    string _gametype;

    void Awake()
    {
        Instance = this;
    }

    public void SetData(PrivateRoomCreateData data, string gametype)
    {
        _gametype = gametype;
        isLudo = true;
        isPoker = false;
        _roomCode = data.room;
        // TryParse writes 0 on failure. An unreadable room_fee therefore makes the room "Free" in
        // the share text, and the wallet check passes for any non-negative balance.
        int.TryParse(data.room_fee, out _roomFee);
        int.TryParse(data.no_of_players, out _noOfPlayer);
        txtCode.text = _roomCode;
    }

    public void SetRummyData(PrivateRoomCreateData data)
    {
        // Rummy and poker codes come from code, not room.
        isLudo = false;
        isPoker = false;
        _roomCode = data.code;
        int.TryParse(data.room_fee, out _roomFee);
        int.TryParse(data.no_of_players, out _noOfPlayer);
        txtCode.text = _roomCode;
    }

    public void SetPokerData(PrivateRoomCreateData data)
    {
        // The fee and player count are left as they were; JoinRoom sends -1 for both to
        // PlayWithFriend.
        isLudo = false;
        isPoker = true;
        _roomCode = data.code;
        txtCode.text = _roomCode;
    }

    public void CreatedRoomShare()
    {
        GameConstants gameConstants = SingletonScriptableObject<GameConstants>.Instance;

        string amt = _roomFee == 0 ? "Free" : "₹" + _roomFee.ToString();
        string appLinks = "Android: " + GameDefaults.APKLink + " \n \n iOS: " + GameDefaults.IPALink;

        string secondText = "";

        // Only 3 and 4 players get a multi-player phrase; 2 or any other count is shared as a
        // one-on-one table.
        if (_noOfPlayer == 3)
        {
            secondText = "together at 3 Players Private Table";
        }
        else if (_noOfPlayer == 4)
        {
            secondText = "together at 4 Players Private Table";
        }
        else
        {
            secondText = "one-on-one Private Table";
        }
        string shareText = gameConstants.CodeShareText(secondText, amt, "🇮🇳" + gameConstants.GameName, _roomCode, appLinks);

        Debug.LogError("Share : " + shareText);


        new NativeShare().SetTitle("India Ludo").SetText(shareText).SetSubject(" ").Share();
    }

    public void JoinRoom()
    {
        // The two wallets are summed: 15 in MainWallet and 10 in WinWallet cover a fee of 20.
        if (ProfileData.MainWallet + ProfileData.WinWallet < _roomFee)
        {
            AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"), LocalizeFontManager.Instance.GetStringFor("Not enough amount"), () => { });
            return;
        }

        Loading.Instance.Show("Loading..");
        if (isPoker)
        {
            GameData.PlayWithFriend(_roomCode, -1, -1, "");
            StartPoker();
        }
        else if (isLudo)
        {
            GameData.PlayWithFriend(_roomCode, _noOfPlayer, _roomFee, _gametype);
            StartLudo();
        }
        else
        {
            GameData.PlayWithFriend(_roomCode, -1, -1, "");
            StartRummy();
        }
    }

    public void StartLudo()
    {
        // Any game type containing "classic" loads Ludo_Classic; every other value loads Ludo.
        if (GameData.GameType.Contains("classic"))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Ludo_Classic");
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Ludo");
        }
    }

    public void StartRummy()
    {
        Loading.Instance.Show("Loading..");
        OrientationManager.LoadRummy();
    }

    public void StartPoker()
    {
        Loading.Instance.Show("Loading..");
        OrientationManager.LoadPoker();
    }
}
