/*
 * Checks that the trimmed private code is a whole number, then stores it in GameData and loads the
 * poker scene; otherwise it shows an error toast.
 */
using TMPro;
using Proyecto26;
using UnityEngine;

public class PokerPlayWithFriends : MonoBehaviour
{
    public TMP_InputField privateCodeInput;



    public void OnJoinRoomClick()
    {
        string code = privateCodeInput.text.Trim();
        if (string.IsNullOrWhiteSpace(code))
        {
            Toast.Instance.ShowError("Enter private code!!");
            return;
        }

        // The parsed number is unused; the check only rejects input such as "12a4" or values
        // beyond int range, and the trimmed string is passed on.
        if (int.TryParse(code, out int privateCode))
        {
            GameData.PlayWithFriend(code, 2,0);

            OrientationManager.LoadPoker();
        }
        else
        {
            Toast.Instance.ShowError("Enter valid private code!!");
        }
    }
}
