/*
 * Sets up the game screen panels on start: an offline game hides one list and shows another, and
 * an online game that is not a reconnect raises showPrivateRoomPanel. The view also registers as
 * the game-state listener on a new ludo entity and raises hidePrivateRoomPanel once the state
 * becomes "CountDown".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class UILudo : MonoBehaviour, ILudoAnyGameStateListener
{
    public List<GameObject> hideOfflinePanels;
    public List<GameObject> showOfflinePanels;
    public UnityEvent showPrivateRoomPanel;
    public UnityEvent hidePrivateRoomPanel;
    public UnityEvent onEscapeClick;

    private void Start()
    {
        if (GameData.Offline)
        {
            hideOfflinePanels.ForEach(x => { x.SetActive(false); });
            showOfflinePanels.ForEach(x => { x.SetActive(true); });
        }
        else if (!GameData.Reconnect)
        {
            showPrivateRoomPanel?.Invoke();
        }

        var gameEntity = Contexts.sharedInstance.ludo.CreateEntity();
        gameEntity.AddLudoAnyGameStateListener(this);
    }

    public void OnAnyGameState(LudoEntity entity, string value)
    {
        if (value.Equals("CountDown"))
        {
            hidePrivateRoomPanel?.Invoke();
        }
    }
}
