/*
 * Holds the serializable daily task record and a row view that shows one task, choosing which
 * buttons and badges appear from its completed and collected flags. Collect sends a
 * CollectTaskReward command with the task key and reward to the lobby, and complete-now calls the
 * callback given to Bind.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Field names must match the JSON keys, because JsonUtility fills this record from the server's
/// task list by field name.
/// </summary>
[Serializable]
public class DailyTask
{
    public string taskKey;
    public string description;
    public int progress;
    public bool completed;
    public bool collected;
    public int reward;
    public int target;
}
public class DailyTaskItem : MonoBehaviour
{
    public TextMeshProUGUI descriptionText;
    public TextMeshProUGUI rewardText;
    public TextMeshProUGUI progressText;
    public Button collectButton;
    public Button completeNowButton;
    public GameObject redeemedText;
    public GameObject thumbIcon;
    public Sprite completedBgSprite;
    private DailyTask _dailyTask;
    private Action _onCompleteNowClick;
    public void Bind(DailyTask dailyTask,Action onCompleteNowClick)
    {
        _onCompleteNowClick = onCompleteNowClick;
        _dailyTask = dailyTask;
        descriptionText.text = dailyTask.description;
        rewardText.text = $"Win {dailyTask.reward}\n<size=40>Coins";
        progressText.text = $"{dailyTask.progress}/{dailyTask.target}";

        // Three states: not completed shows only complete-now; completed but not collected shows
        // collect; completed and collected shows the redeemed text and thumb icon and swaps the
        // background.
        completeNowButton.gameObject.SetActive(!dailyTask.completed);
        collectButton.gameObject.SetActive(dailyTask.completed&&!dailyTask.collected);
        redeemedText.SetActive(dailyTask.collected&&dailyTask.completed);

        if (dailyTask.completed&&dailyTask.collected)
        {
            GetComponent<Image>().sprite = completedBgSprite;
            thumbIcon.SetActive(true);
            rewardText.gameObject.SetActive(false);
        }
        else
        {
            thumbIcon.SetActive(false);
            rewardText.gameObject.SetActive(true);
        }

        // Listeners are added rather than replaced, so each further Bind on the same item adds
        // another handler per click.
        completeNowButton.onClick.AddListener(OnCompleteNowClick);
        collectButton.onClick.AddListener(OnCollectClick);
    }

    private void OnCollectClick()
    {
        AudioService.Singleton.Play(SoundType.CharacterSelect);
        Sfs2X.Entities.Data.SFSObject data = new Sfs2X.Entities.Data.SFSObject();
        data.PutUtfString("taskKey",_dailyTask.taskKey);
        data.PutInt("reward",_dailyTask.reward);
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.CollectTaskReward, data, "The Lobby");
        // The button is disabled right after sending so one row cannot send the same claim twice,
        // and nothing in this class enables it again.
        collectButton.interactable = false;
    }

    private void OnCompleteNowClick()
    {
        _onCompleteNowClick?.Invoke();
    }
}
