/*
 * Shows a scrolling list of waiting-player entries that arrive from the game server. Start
 * registers the screen as a listener for server object variables, and a "waiting_count" update is
 * parsed into responceData. A moment later setData copies that list into currentOnlinePlayersData
 * and reloads the scroller, which then pulls its rows through the three scroller delegate methods.
 * Show and Hide toggle the canvas, and Show redraws from the last data received.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using Proyecto26;
using UnityEngine;
using Sfs2X.Entities.Data;

[System.Serializable]
public class OnlinePlayerData
{
    public int players;
    public int roomFee;
    public int count;
}

public class OnlinePlayerScreen : MonoBehaviour, IEnhancedScrollerDelegate, IAnySFSObjectVarListener
{
    public GameObject canvasObj;
    [Header("EnhancedScroller")] public EnhancedScroller myScroller;

    public OnlinePlayerCellView onlinePlayerCellView;

    public List<OnlinePlayerData> currentOnlinePlayersData;

    public GameObject NoData;
    /// <summary>
    /// Holds the last list parsed from the server; Hide leaves it set, so Show can redraw it.
    /// </summary>
    private List<OnlinePlayerData> responceData;
    // Start is called before the first frame update
    private void Start()
    {
        // Registers this screen on a new network entity, so OnAnySFSObjectVar receives server
        // variable updates.
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
    }

    public void Show()
    {
        canvasObj.SetActive(true);
        setData();
    }

    public void Hide()
    {
        myScroller.ReloadData();
        myScroller.ClearRecycled();
        currentOnlinePlayersData.Clear();
        canvasObj.SetActive(false);
    }


    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (key.Equals("waiting_count"))
        {
            // JsonUtility cannot parse a bare JSON array, so the array text is wrapped as the data
            // field of an object: [..] becomes {"data":[..]}.
            var newData = "{\"data\":" + value.GetUtfString("data") + "}";
            var result = JsonUtility.FromJson<BaseResponse<List<OnlinePlayerData>>>(newData);
            responceData = result.data;
            // Invoke finds setData by its name, so renaming that method silently stops this call.
            Invoke("setData",0.02f);
        }
    }

    public void setData()
    {
        if (myScroller != null)
        {
            currentOnlinePlayersData.Clear();
            myScroller.ReloadData();
            myScroller.ClearRecycled();
            // With data, the list is copied in and LoadData reloads the scroller from it.
            if (responceData != null && responceData.Count>0)
            {
                NoData.SetActive(false);
                currentOnlinePlayersData.AddRange(responceData);
                LoadData();
            }
            else
            {
                // With no data, NoData is shown only when the scroller reports no cells; otherwise
                // it stays hidden.
                if (myScroller.NumberOfCells<1)
                {
                    myScroller.ReloadData();
                    myScroller.ClearRecycled();
                    NoData.SetActive(true);
                }
                else
                {
                    NoData.SetActive(false);
                }
            }
        }
    }
    [ContextMenu("Load Data")]
    public void LoadData()
    {
        if (myScroller != null  && myScroller.isActiveAndEnabled)
        {
            // The delegate is set before reloading, so the scroller reads its cell count and views
            // from this screen.
            myScroller.Delegate = this;
            myScroller.ReloadData();
        }
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has the same fixed height.
        return 105f;
    }
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return currentOnlinePlayersData.Count;
    }
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        
        // The scroller returns either a recycled view or a new one made from the
        // onlinePlayerCellView prefab.
        OnlinePlayerCellView cellView = scroller.GetCellView(onlinePlayerCellView) as OnlinePlayerCellView;
        
        cellView.SetData(currentOnlinePlayersData[dataIndex]);
        return cellView;
    }
}
