/*
 * Requests the daily task list from the lobby each time the component is enabled, and rebuilds the
 * list when the "get_daily_task" object variable arrives. Every row's complete-now click goes to
 * the single onCompleteNowClick UnityEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DailyTaskManager : MonoBehaviour, IAnySFSObjectVarListener
{
    public DailyTaskItem dailyTaskItemPrefab;
    public Transform dailyTaskContent;
    public UnityEvent onCompleteNowClick;

    void Start()
    {
        var networkEntity = Contexts.sharedInstance.network.CreateEntity();
        networkEntity.AddAnySFSObjectVarListener(this);
    }

    private void OnEnable()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.DailyTask, null, "The Lobby");
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string name, Sfs2X.Entities.Data.ISFSObject value)
    {
        if (name.Equals("get_daily_task"))
        {
            dailyTaskContent.Clear();
            // The payload is a bare JSON array, so it is wrapped as {"data": ...} because
            // JsonUtility cannot parse a top-level array.
            var response = JsonUtility.FromJson<BaseResponse<List<DailyTask>>>("{\"data\":"+value.GetUtfString("value")+"}");
            response.data.ForEach(dailyTask =>
            {
                var item = Instantiate(dailyTaskItemPrefab,dailyTaskContent,false);
                item.Bind(dailyTask,() =>
                {
                    onCompleteNowClick?.Invoke();
                });
            });
        }
    }
}
