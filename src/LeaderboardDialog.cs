/*
 * Fetches the Ludo leaderboard from game/ludo/leader_board when the object starts, and shows it in
 * two places. The first records go into the fixed listOfTopPlayer slots, and every record gets a
 * new row under Parent. Start first binds each top slot to null so it shows only its rank, then
 * calls LoadData. OnDisable removes the row components and empties LeaderboardElements.
 */
using Proyecto26;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardDialog : MonoBehaviour
{
    public Transform Parent;
    public GameObject ItemPrefab;
    public GameObject noDataMessage;

    [SerializeField]
    private List<LeaderboardData> dataItem;

    public List<GameObject> listOfTopPlayer = new List<GameObject>();
    /// <summary>
    /// Holds the row objects created by LoadData; Start destroys them and clears the list.
    /// </summary>
    List<GameObject> listOfChild = new List<GameObject>();
    public List<LeaderboardItem> LeaderboardElements;

    #region MonoBehaviourMethods
    void Start()
    {
        for (int i = 0; i < listOfChild.Count; i++)
        {
            Destroy(listOfChild[i]);
        }

        for (int i = 0; i < listOfTopPlayer.Count; i++)
        {
            // Binding null shows placeholders with rank i + 1, so slot 0 shows rank 1.
            listOfTopPlayer[i].GetComponent<LeaderboardItem>().Bind(i + 1, null);
        }
        listOfChild.Clear();

        LoadData();
    }

    void LoadData()
    {
        Loading.Instance.Show("Loading..");

        var connectionconfigs = Contexts.sharedInstance.network.connectionConfigs.value;

        // This is a GET with no token, unlike the history and transaction requests.
        var promise = RestClient.Get<BaseResponse<List<LeaderboardData>>>(new RequestHelper
        {
            Uri = connectionconfigs.apiUrl + "game/ludo/leader_board",
            EnableDebug = true
        }).Then(response =>
        {
            if ((Status)response.status == Status.Success)
            {
                dataItem = response.data;
                // The no-data message is shown exactly when the response list is empty.
                noDataMessage.SetActive(dataItem.Count == 0);

                if (dataItem.Count > 0)
                {
                    for (int i = 0; i < listOfTopPlayer.Count; i++)
                    {
                        // The loop stops when there are fewer records than top slots; with 3 slots
                        // and 2 records, slot 2 keeps its placeholder.
                        if (i >= dataItem.Count)
                            break;
                        listOfTopPlayer[i].GetComponent<LeaderboardItem>().Bind(i + 1, dataItem[i]);
                    }
                    if (dataItem.Count > 0)
                    {
                        for (int i = 0; i < dataItem.Count; i++)
                        {
                            // Passing true keeps the world position while parenting, so the scale
                            // is reset to one on the next line.
                            GameObject child = Instantiate(ItemPrefab, Parent, true);
                            child.transform.localScale = Vector3.one;
                            child.SetActive(true);
                            listOfChild.Add(child);
                            var item = child.GetComponent<LeaderboardItem>();
                            LeaderboardElements.Add(item);
                            // This relies on LeaderboardElements starting the loop empty, so index
                            // i is the item just added; OnDisable clears the list.
                            LeaderboardElements[i].Bind(i + 1, dataItem[i]);
                        }

                    }

                    else
                    {
                        foreach (var element in LeaderboardElements)
                        {
                            element.gameObject.SetActive(false);
                        }

                    }
                }


            }

            // Runs for any status; the Catch branch hides the overlay on a failure.
            Loading.Instance.Hide();
        });

        promise.Catch(err =>
        {
            Loading.Instance.Hide();
            Debug.LogError(err.Message);
            Toast.Instance.ShowError(err.Message);
        });
    }

    public void OnDisable()
    {
        foreach (var element in LeaderboardElements)
        {
            // Destroy receives the LeaderboardItem component, so it removes that component rather
            // than the row GameObject.
            Destroy(element);
        }

        LeaderboardElements.Clear();
    }
    #endregion MonoBehaviourMehods


}


[System.Serializable]
public class LeaderboardData
{
    public int _id;
    public string username;
    public string profilepic;
    public int points;
}
