/*
 * Sets up a local pass-and-play Ludo match. Two-player mode picks a color pair: Blue/Green enables
 * the first two name fields, and Red/Yellow enables the last two. Four-player mode enables all
 * fields. Play checks that every enabled field has a name, passes those names to GameData, then
 * loads the classic or standard Ludo scene by game type.
 */
using UnityEngine;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class UIPassAndPlay : MonoBehaviour
{
    private int _playerCount = 2;
    /// <summary>
    /// Captured from GameData each time the panel is enabled.
    /// </summary>
    string gametype =  "";

    public List<TMP_InputField> playerNamesText;
    public GameObject colorToggle;

    public Toggle twoPlayerToggle;
    public Toggle blueGreenToggle;

    public UnityEvent onPlayClick;
    void OnEnable() {
        gametype = GameData.GameType;
    }

    private void Start()
    {
        // Calls the handler directly as well, because assigning isOn raises no change event when
        // the toggle is already on.
        twoPlayerToggle.isOn = true;
        TwoPlayerToggle(true);
    }

    public void TwoPlayerToggle(bool isOn)
    {
        // Toggles in a group also report false when deselected; those calls are ignored.
        if (!isOn) return;

        _playerCount = 2;
        colorToggle.SetActive(true);
        blueGreenToggle.isOn = true;
        BlueGreenToggle(true);
    }

    public void FourPlayerToggle(bool isOn)
    {
        if (!isOn) return;

        GameData.SelectedColor = Ludo.Data.Color.Blue;
        _playerCount = 4;
        colorToggle.SetActive(false);
        for (int i = 0; i < playerNamesText.Count; i++)
        {
            TMP_InputField playerNameText = playerNamesText[i];
            // Names the fields Player1 through Player4 and makes every one editable.
            playerNameText.text = string.Format("Player{0}", i + 1);
            playerNameText.GetComponentInParent<CanvasGroup>().alpha = 1f;
            playerNameText.GetComponentInParent<CanvasGroup>().interactable = true;
        }
    }

    public void BlueGreenToggle(bool isOn)
    {
        if (!isOn) return;

        GameData.SelectedColor = Ludo.Data.Color.Blue;
        for (int i = 0; i < playerNamesText.Count; i++)
        {
            TMP_InputField playerNameText = playerNamesText[i];
            // Names alternate Player1, Player2, Player1, Player2. The first two fields are fully
            // visible and editable, and the rest are dimmed to 0.2 and locked.
            playerNameText.text = string.Format("Player{0}", (i % 2) + 1);
            playerNameText.GetComponentInParent<CanvasGroup>().alpha = i < 2 ? 1f : 0.2f;
            playerNameText.GetComponentInParent<CanvasGroup>().interactable = i < 2;
        }
    }

    public void RedYellowToggle(bool isOn)
    {
        if (!isOn) return;

        GameData.SelectedColor = Ludo.Data.Color.Red;
        for (int i = 0; i < playerNamesText.Count; i++)
        {
            TMP_InputField playerNameText = playerNamesText[i];
            playerNameText.text = string.Format("Player{0}", (i % 2) + 1);
            // Mirrors BlueGreenToggle, but fields at index 2 and above are the active pair.
            playerNameText.GetComponentInParent<CanvasGroup>().alpha = i >= 2 ? 1f : 0.2f;
            playerNameText.GetComponentInParent<CanvasGroup>().interactable = i >= 2;
        }
    }

    public void OnPlayButtonClick()
    {
        // Only editable fields must hold a non-blank name; dimmed fields are skipped.
        if (playerNamesText.Any(x => x.GetComponentInParent<CanvasGroup>().interactable && string.IsNullOrWhiteSpace(x.text)))
        {
            Toast.Instance.ShowError("Enter valid player name..");
            return;
        }

        onPlayClick?.Invoke();

        // Passes the names of editable fields in list order. For example, Red/Yellow passes the
        // texts of the third and fourth fields.
        GameData.PassAndPlay(_playerCount, gametype, playerNamesText.FindAll(x => x.GetComponentInParent<CanvasGroup>().interactable).Select(x => x.text).ToList());

        // The scene choice reads the current GameData.GameType with a case-sensitive "classic"
        // match.
        if (GameData.GameType.Contains("classic"))
        {
            SceneManager.LoadScene("Ludo_Classic");
        }
        else
        {
            SceneManager.LoadScene("Ludo");
        }
    }
}
