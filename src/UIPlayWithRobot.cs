/*
 * Starts a game against robots. Each enable resets the colour to blue and the count to 2, and the
 * toggles pick 2 or 4 players. Play fires its event, records the setup in GameData and loads the
 * classic or regular Ludo scene.
 */
using Ludo.Data;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class UIPlayWithRobot : MonoBehaviour
{
    public UnityEvent onPlayClick;
    int _playerCount = 2;
    string gametype = "";
    void OnEnable()
    {
        gametype = GameData.GameType;
        GameData.SelectedColor = Ludo.Data.Color.Blue;
        _playerCount = 2;
    }

    public void TwoPlayerToggle(bool isOn)
    {
        // Toggle-off events are ignored, so only the toggle being turned on sets the count.
        if (!isOn) return;
        //for 2 Player game
        _playerCount = 2;
    }

    public void FourPlayerToggle(bool isOn)
    {
        if (!isOn) return;
        //for 4 player game
        _playerCount = 4;
    }

    public void OnPlayButtonClick()
    {
        onPlayClick?.Invoke();
        GameData.PlayWithRobot(_playerCount, gametype);
        if (GameData.GameType.Contains("classic"))
            SceneManager.LoadScene("Ludo_Classic");
        else
            SceneManager.LoadScene("Ludo");
    }
}
