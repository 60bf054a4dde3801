/*
 * HandHistory is the row shape of the local player's hand history. HandHistoryManager builds one
 * HandHistoryItemView per entry each time it is enabled. The history arrives as a raw JSON array
 * string on the self player entity.
 */
using System;
using System.Collections.Generic;
using RSG;
using UnityEngine;

[Serializable]
public class HandHistory
{
    public long handId;
    public bool is_winner;
    public int points;
    public float pl;
}

public class HandHistoryManager : MonoBehaviour
{
    [SerializeField] private Transform content;
    [SerializeField] private HandHistoryItemView itemPrefab;

    private void OnEnable()
    {
        content.Clear();
        
        var rummyContext = Contexts.sharedInstance.rummy;
        // Without a self player, or with a blank history, the list stays empty.
        if (!rummyContext.isPlayerSelf)
        {
            return;
        }

        var playerSelfEntity = rummyContext.playerSelfEntity;
        if (!playerSelfEntity.hasHandHistory || string.IsNullOrWhiteSpace(playerSelfEntity.handHistory.Value))
        {
            return;
        }

        var jsonList = playerSelfEntity.handHistory.Value;
     
        // JsonUtility cannot parse a top-level array, so the array is wrapped as the data field of
        // BaseResponse; for example, [{...}] becomes {"data":[{...}]}.
        var responseObj = JsonUtility.FromJson<BaseResponse<List<HandHistory>>>("{\"data\":" + jsonList + "}");

        responseObj.data.ForEach(history =>
        {
            var itemView = Instantiate(itemPrefab, content, false);
            itemView.Bind(history);
        });
    }
}
