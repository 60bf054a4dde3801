/*
 * Requests the leaderboard from the lobby on every enable. When the "leaderboard" object variable
 * arrives, it replaces the rows with one per player in the order received.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILeaderboard : MonoBehaviour, IAnySFSObjectVarListener
{
    public LeaderboardItemView leaderboardItemViewPrefab;
    public Transform leaderboardContent;
    
    void Start()
    {
        var networkEntity = Contexts.sharedInstance.network.CreateEntity();
        networkEntity.AddAnySFSObjectVarListener(this);
    }
    
    private void OnEnable()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.Leaderboard, null, "The Lobby");
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string name, Sfs2X.Entities.Data.ISFSObject value)
    {
        if (name.Equals("leaderboard"))
        {
            leaderboardContent.Clear();
            var response = JsonUtility.FromJson<BaseResponse<List<PlayerDetailsVM>>>("{\"data\":"+value.GetUtfString("value")+"}");
            var data = response.data;
            // Ranks follow list order from 1: rank++ passes the current value and then increments
            // it, so the first row gets 1 and the second gets 2.
            int rank = 1;
            data.ForEach(playerDetails =>
            {
                Instantiate(leaderboardItemViewPrefab,leaderboardContent,false).Bind(playerDetails,rank++);
            });
        }
    }
}
