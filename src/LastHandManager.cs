/*
 * Shows the previous rummy hand's results. The room entity carries them as a JSON string, which is
 * parsed into a LastHand with its joker card and per-player rows. Each row becomes a
 * PlayerResultItem. The list is rebuilt on each enable and can also be refreshed by calling
 * ShowList.
 */
using System.Collections.Generic;
using Rummy;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class LastHandPlayer
{
    /// <summary>
    /// Field names must match the JSON keys exactly for JsonUtility to fill them.
    /// </summary>
    public string name;
    public string point;
    public bool is_winner;
    public bool is_drop;
    public float pl;
    public string cards;
}

[System.Serializable]
public class LastHand
{
    public string joker_card;
    public List<LastHandPlayer> users;
}

public class LastHandManager : MonoBehaviour
{
    [SerializeField] private Transform _content;
    [SerializeField] private PlayerResultItem playerResultItem;

    private void OnEnable()
    {
        ShowList();
    }
    public void ShowList()
    {
        var rummyContext = Contexts.sharedInstance.rummy;
        _content.Clear();
        var roomEntity = rummyContext.roomEntity;
        // No stored last hand, or a blank one, leaves the list empty.
        if (!roomEntity.hasLastHand || string.IsNullOrWhiteSpace(roomEntity.lastHand.Value))
        {
            return;
        }

        var jsonList = roomEntity.lastHand.Value;

        var lastHand = JsonUtility.FromJson<LastHand>(jsonList);

        // The joker comes from the hand's own data, not the room's current joker, so cards are
        // drawn as they were in that hand.
        var jokerCard = rummyContext.cards.value.GetCard(lastHand.joker_card);

        lastHand.users.ForEach(userResult =>
        {
            var item = Instantiate(playerResultItem, _content, false);
            // Copies into PlayerResult, the shape PlayerResultItem binds; pl becomes text through
            // float.ToString, so pl 40 gives "40".
            var playerResult = new PlayerResult
            {
                isWinner = userResult.is_winner,
                playerCards = userResult.cards,
                playerName = userResult.name,
                points = userResult.point,
                isDrop = userResult.is_drop,
                winningAmount = userResult.pl.ToString()
            };
            item.Bind(playerResult, jokerCard);
        });
    }
}
