/*
 * Fills one row of the round result for a player: name, points and an amount line labelled as
 * winner, drop or lost. Dropped players get the closed-cards object and no card groups. Other
 * players' card string is split into groups, and each group becomes a view built from the
 * configured prefab. The groups are then read back from the views to decide whether the show is
 * valid, and every group label is updated with that verdict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rummy;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

public class PlayerResultItem : MonoBehaviour {
    [SerializeField] TextMeshProUGUI textName;
    [SerializeField] TextMeshProUGUI textPoints;
    [SerializeField] TextMeshProUGUI textWinning;
    [SerializeField] Transform cardsContent;
    [SerializeField] GameObject closeCards;

    /// <summary>
    /// Winner is checked before drop, so a result flagged as both is labelled as a winner.
    /// </summary>
    public void Bind(PlayerResult playerResult, Card jokerCard) {
        textName.text = playerResult.playerName;
        textPoints.text = LocalizeFontManager.Instance.GetStringFor("Points:") + " " + playerResult.points;
        if (playerResult.isWinner) {
            textWinning.text = LocalizeFontManager.Instance.GetStringFor("Winner:") +" ₹" + playerResult.winningAmount;
        }
        else if (playerResult.isDrop) {
            textWinning.text = LocalizeFontManager.Instance.GetStringFor("Drop:") +" ₹" + playerResult.winningAmount;
        }
        else {
            textWinning.text = LocalizeFontManager.Instance.GetStringFor("Lost:") +" ₹" + playerResult.winningAmount;
        }

        closeCards.SetActive(playerResult.isDrop);
        cardsContent.gameObject.SetActive(!playerResult.isDrop);
        // Only the label and the closed-cards object are needed for a dropped player, so card
        // building stops here.
        if (playerResult.isDrop) return;

        RummyContext context = Contexts.sharedInstance.rummy;
        CardGroupView groupViewPrefabs = context.rummyConfigs.value.cardGroupView;
        // Each '|'-separated part is one group's card string, resolved into cards by the shared
        // cards lookup.
        string[] playerCardGroups = playerResult.playerCards.Split('|');
        foreach (var playerCardGroup in playerCardGroups) {
            CardGroupView groupViewClone = Instantiate(groupViewPrefabs, cardsContent, false);
            List<Card> cards = context.cards.value.GetCards(playerCardGroup);
            groupViewClone.CardWidth = 108;
            groupViewClone.CardHeight = 150;
            groupViewClone.AddCards(cards, jokerCard, false);
        }
        
        
        
        // The verdict is computed from the views under cardsContent rather than from the parsed
        // lists, so it is based on the cards the views actually hold.
        CardGroupView[] playerGroupViews = cardsContent.GetComponentsInChildren<CardGroupView>();
        List<Card>[] groups = playerGroupViews.Select(groupView => groupView.GetCards()).ToArray();
        var hasPureSequence = groups.Any(CardUtils.IsPureSequence);
        var sequencecount = groups.Count(cards => CardUtils.IsSequence(cards, jokerCard));
        // A valid show needs a pure sequence and a sequence count of at least two: a count of 1
        // fails even when that one sequence is pure.
        var isValidShow = hasPureSequence && sequencecount > 1; 
        foreach (var cardGroupView in transform.GetComponentsInChildren<CardGroupView>()) {
            cardGroupView.UpdateLabel(jokerCard, false, hasPureSequence, isValidShow);
        }
    }
}
