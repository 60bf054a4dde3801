/*
 * Fetches the tournament list each time the dialog is enabled and shows it as TournamentItem rows.
 * LoadData reverses the server's order and sets isIamInTournament. It then binds the existing rows
 * first, creates prefab rows for the rest and hides surplus rows, showing noDataMessage for an
 * empty list. OnDisable destroys every row and empties TournamentElements, and ClearData destroys
 * the created rows tracked in listOfChild.
 */
using System;
using System.Collections.Generic;
using Firebase;
using Firebase.Extensions;
using Proyecto26;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


[System.Serializable]
public class TournamentData
{
    /// <summary>
    /// Field names match the JSON keys that the tournament list is read into.
    /// </summary>
    public int fees;
    public int total_player;
    public string code;
    public float win_amount;
    /// <summary>
    /// Kept as a string; the row converts it with FromUnixTime.
    /// </summary>
    public string start_time;
    public List<TournamentDataPlayer> players;
}
[System.Serializable]
public class TournamentDataPlayer
{
    public int _id;
    public string id;
}

/// <summary>
/// Lists tournaments and tells each row whether the local player is already in its tournament,
/// which changes what joining it does.
/// </summary>
public class TournamentJoinDialog : MonoBehaviour
{
    public Transform TournamentParent;
    public GameObject TournamentItemPrefab;
    public List<TournamentItem> TournamentElements;
    public GameObject noDataMessage;
    
    [SerializeField] private List<TournamentData> dataItem;
    /// <summary>
    /// Rows created from the prefab; ClearData destroys them at the next enable.
    /// </summary>
    private List<GameObject> listOfChild = new List<GameObject>();
    /// <summary>
    /// Whether the player is in any tournament of the latest load; each load sets it afresh.
    /// </summary>
    public bool isIamInTournament;

    void OnEnable()
    {
        // Created rows are cleared before the list is asked for again.
        ClearData();
        LoadData();
    }

    void LoadData()
    {
        Loading.Instance.Show("Loading..");
        var configs = Contexts.sharedInstance.network.connectionConfigs.value;
        var requestHelper = new RequestHelper
        {
            Uri = configs.apiUrl + "tournament/list",
            SimpleForm = new Dictionary<string, string>
            {
                {"token", GameDefaults.AUTH_KEY},
            },
            EnableDebug = true,
        };
        RestClient.Get<BaseResponse<List<TournamentData>>>(requestHelper)
            .Then(response =>
            {
                // On any other status, and on a failed request, the rows and the no-data message
                // stay as they were.
                if ((Status)response.status == Status.Success)
                {
                    dataItem = response.data;
                    // Reverses the list in place, so a server order A, B, C shows as C, B, A.
                    dataItem.Reverse();
                    isIamInTournament = false;

                    if (dataItem.Count == 0)
                    {
                        noDataMessage.SetActive(true);
                    }
                    else
                    {
                        noDataMessage.SetActive(false);
                    }

                    if (dataItem.Count > 0)
                    {
                        // Stops at the first tournament that lists the player; each row is then told
                        // whether its own tournament lists the player.
                        for (int i = 0; i < dataItem.Count; i++)
                        {
                            List<TournamentDataPlayer> playerList = dataItem[i].players; 
                            for (int k = 0; k < playerList.Count; k++)
                            {
                                if (ProfileData.Profile_ID == playerList[k].id)
                                {
                                    isIamInTournament = true;
                                    break;
                                }
                            }
                            Debug.LogError("isIamInTournament :: "+isIamInTournament);
                            if (isIamInTournament)
                            {
                                break;
                            }
                        }

                        // count is the smaller of the list and row counts. 4 tournaments and 2
                        // rows bind rows 0–1, create rows for 2–3 and hide none; 1 tournament and
                        // 2 rows hides row 1.
                        var count = dataItem.Count < TournamentElements.Count
                            ? dataItem.Count
                            : TournamentElements.Count;
                        int j = 0;
                        for (; j < count; j++)
                        {
                            // Each row gets its own membership from its players list, not from the
                            // dialog-wide flag.
                            TournamentElements[j].Bind(dataItem[j], dataItem[j].players.Exists(p => p.id == ProfileData.Profile_ID));
                        }

                        for (; j < dataItem.Count; j++)
                        {
                            // The row is parented with its world position kept, which can change
                            // its local scale, so the scale is reset to one next.
                            GameObject Item = Instantiate(TournamentItemPrefab, TournamentParent, true);
                            Item.transform.localScale = Vector3.one;
                            Item.SetActive(true);
                            listOfChild.Add(Item);
                            TournamentItem component = Item.GetComponent<TournamentItem>();
                            TournamentElements.Add(component);
                            // Index j is the component just added, since the list held exactly j
                            // rows before Add.
                            TournamentElements[j].Bind(dataItem[j], dataItem[j].players.Exists(p => p.id == ProfileData.Profile_ID));
                        }

                        for (; j < TournamentElements.Count; j++)
                        {
                            TournamentElements[j].Parent.SetActive(false);
                        }
                    }
                    else
                    {
                        foreach (var tr in TournamentElements)
                        {
                            tr.Parent.SetActive(false);
                        }
                    }
                }
            })
            .Catch(err => { Debug.LogError(err.Message); });
        // Runs right after the request is sent, before either callback, so the loader is hidden
        // before the list arrives.
        Loading.Instance.Hide();
    }

    public void OnDisable()
    {
        foreach (var tr in TournamentElements)
        {
            // Destroys the rows, so none stays behind without its component; the next enable
            // builds them again.
            Destroy(tr.gameObject);
        }

        // With the list empty, the next load makes every row from the prefab.
        TournamentElements.Clear();
    }

    void ClearData()
    {
        for (int i = 0; i < listOfChild.Count; i++)
        {
            Destroy(listOfChild[i]);
        }
        listOfChild.Clear();
    }
}
