using TMPro;
using Proyecto26;
using UnityEngine;

public class PokerPlayWithFriends : MonoBehaviour
{
    public TMP_InputField privateCodeInput;



    public void OnJoinRoomClick()
    {
        string text = privateCodeInput.text.Trim();
        if (string.IsNullOrWhiteSpace(text))
        {
            Toast.Instance.ShowError("Enter private code!!");
            return;
        }

        // The code must parse as an int, but the trimmed text is passed on, so a code like "0042"
        // keeps its leading zeros.
        if (int.TryParse(text, out int privateCode))
        {
            // Joins as a two-player table with a zero entry amount.
            GameData.PlayWithFriend(text, 2,0);

            OrientationManager.LoadPoker();
        }
        else
        {
            Toast.Instance.ShowError("Enter valid private code!!");
        }
    }
}
