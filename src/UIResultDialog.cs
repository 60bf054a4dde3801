/*
 * Shows end-of-game result panels for Ludo: win, lose, robot win and pass-and-play rankings. Each
 * panel opens after a delay that also raises onPopupOpen. In tournaments the exit button is
 * hidden, and half a second later a BackToLobby button-click entity is created in the ludo
 * context. The dialog is reachable through a static Instance set in Awake.
 */
using Ludo;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.Events;


public class UIResultDialog : MonoBehaviour
{
    public static UIResultDialog Instance;
    public GameObject canvas;
    public GameObject winPanel;
    public GameObject losePanel;
    public GameObject robotWinPanel;

    public GameObject passAndPlayPanel;
    public Transform passAndPlayPlayers;

    public TextMeshProUGUI coinsEarnedText;
    public TextMeshProUGUI winnerPlayerNameText;
    public TextMeshProUGUI winnerSignupBonusText;
    public TextMeshProUGUI losePlayerNameText;
    public TextMeshProUGUI loseSignupBonusText;

    public UnityEvent onPopupOpen;

    public GameObject winExitButton;
    public GameObject lostExitButton;
    
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// async void, so callers cannot await it; after one second the canvas and win panel open with
    /// the self player's name.
    /// </summary>
    public async void ShowWin(float coinsEarned)
    {
        await DialogDelay(1F);
        AudioService.Singleton.Play(SoundType.GameWinLudo, 0);
        canvas.SetActive(true);
        winPanel.SetActive(true);
        winnerPlayerNameText.text = Contexts.sharedInstance.ludo.playerSelfEntity.playerName.value;
        // Zero coins shows "--"; other values are written as they are, so 150 gives "150".
        coinsEarnedText.text = coinsEarned == 0 ? "--" : string.Format("{0}", coinsEarned);
        if (GameData.isTournament)
        {
            winExitButton.SetActive(false);
            // Invoke finds the method by its string name, so renaming onExitforTournament requires
            // changing this string too.
            Invoke("onExitforTournament", 0.5f);
            winnerSignupBonusText.transform.parent.gameObject.SetActive(false);
        }
    }

    void onExitforTournament()
    {
        // Signals a return to the lobby by adding a new ludo entity with a BackToLobby ButtonClick
        // component.
        Contexts.sharedInstance.ludo.CreateEntity().AddButtonClick(ButtonType.BackToLobby);
    }

    async void ShowRobotWin()
    {
        await DialogDelay(2F);
        AudioService.Singleton.Play(SoundType.GameWinLudo, 0);
        canvas.SetActive(true);
        robotWinPanel.SetActive(true);
    }

    /// <summary>
    /// After 0.1 s, opens the lose panel with the self player's name and hides the signup bonus
    /// row. In tournaments it schedules the lobby return as ShowWin does.
    /// </summary>
    public async void ShowLose(float delay = 1f)
    {
        Debug.Log("Result : ShowLose....");
        await DialogDelay(0.1f);

        canvas.SetActive(true);
        AudioService.Singleton.Play(SoundType.OpponentWin, 0);
        losePanel.SetActive(true);
        losePlayerNameText.text = Contexts.sharedInstance.ludo.playerSelfEntity.playerName.value;
        // showLostpopup activates the lose panel again 0.1 s later, through Invoke by name.
        Invoke("showLostpopup", 0.1f);
        loseSignupBonusText.transform.parent.gameObject.SetActive(false);

        if (GameData.isTournament)
        {
            lostExitButton.SetActive(false);
            Invoke("onExitforTournament", 0.5f);
        }
    }

    void showLostpopup()
    {
        Debug.Log("Result : ShowLose : showLostpopup");
        losePanel.SetActive(true);
    }

    /// <summary>
    /// true opens the lose panel; false opens the robot-win panel after a two-second wait.
    /// </summary>
    public void ShowRobotResult(bool isRobot)
    {
        if (isRobot)
        {
            ShowLose(2);
        }
        else
        {
            ShowRobotWin();
        }
    }


    public async void ShowPassAndPlay(List<string> players)
    {
        await DialogDelay(2F);
        canvas.SetActive(true);
        passAndPlayPanel.SetActive(true);

        // Fills one child of passAndPlayPlayers per name, in order, so there must be at least as
        // many children as players. Child 1 gets the rank i + 1 and child 2 gets the name, with
        // null shown as empty.
        for (int i = 0; i < players.Count; i++)
        {
            var player = passAndPlayPlayers.GetChild(i);
            player.gameObject.SetActive(true);
            player.GetChild(1).GetComponent<TextMeshProUGUI>().text = string.Format("{0}", i + 1);
            player.GetChild(2).GetComponent<TextMeshProUGUI>().text = players[i] ?? "";
        }
    }

    private async Task DialogDelay(float delay)
    {
        // Task.Delay counts real time, not Unity's scaled time. Awaited from the main thread, the
        // code after it resumes there under Unity's synchronization context.
        await Task.Delay(TimeSpan.FromSeconds(delay));
        onPopupOpen?.Invoke();
    }
}
