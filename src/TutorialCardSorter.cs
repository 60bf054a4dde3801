/*
 * Lays out the rummy tutorial's hand and drives the state of its cards. A hand string holds groups
 * separated by '|'. Each group is parsed into cards through cardsConfig and shown as an instance
 * of the group prefab holding one TutorialCardView per card; its label image and text are kept in
 * cardGroupViewLst in the same order. SetCardEnable, SetCardHighlgit and SetCardSelected turn a
 * state on for the cards named in a string and off for all others, and setSequenceLabel labels
 * groups by position.
 */
using System.Collections.Generic;
using System.Linq;
using Rummy;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialCardSorter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last instance to wake is the one reached through this field.
    /// </summary>
    public static TutorialCardSorter Instance;
    public Cards cardsConfig;
    public RummyConfigs rummyConfig;
    public List<tutorialCardContainer> cardGroupViewLst = new List<tutorialCardContainer>();
    public GameObject cardGroupPrefab;
    public Image jokerCard;
    public TutorialCardView defaultCard;
    public GameObject moveCardPlaceObj;
    public List<TutorialCardView> myCardsList = new List<TutorialCardView>();
    public int cardWidth = 130;
    public int cardHeight = 180;
    private void Awake()
    {
        Instance = this;
    }

    public void InitializeCards(string cardsString)
    {
        UpdateUI(cardsString);
    }
    
    public void UpdateCards(string cardsString)
    {
        UpdateUI(cardsString);
    }
    
    /// <summary>
    /// Rebuilds the whole hand; the lists are emptied first, so a blank string leaves no cards and
    /// no groups.
    /// </summary>
    private void UpdateUI(string cardGroupString)
    {
        cardGroupViewLst.Clear();
        myCardsList.Clear();
        transform.Clear();

        if (string.IsNullOrWhiteSpace(cardGroupString)) {
            return;
        }

        var cardGroups = cardGroupString.Split('|').Select(x =>
            {
                return cardsConfig.GetCards(x);
            }).ToList();

        int i = 1;
        foreach (var cardGroup in cardGroups)
        {
            var groupContainer = Instantiate(cardGroupPrefab, transform, false);
            // Groups are named Group 1, Group 2 and so on, in string order.
            groupContainer.name = $"Group {i ++}";
            groupContainer.SetActive(true);
            addCardsInCardGroup(groupContainer, cardGroup);

            // Because tC is a value type filled field by field, every field must be set before it
            // is added to the list.
            tutorialCardContainer tC;
            tC.obj = groupContainer;
            tC.imageBackground =  groupContainer.transform.Find("Label/Label").GetComponent<Image>();
            tC.textDescription = groupContainer.transform.Find("Label/Label/Text (TMP)").GetComponent<TextMeshProUGUI>();
            cardGroupViewLst.Add(tC);
        }

        UpdateLabel(cardGroups);
    }

    private void addCardsInCardGroup (GameObject cardGroup, List<Card> cards)
    {
        foreach (var card in cards)
        {
            var tutorialCardView = Instantiate(defaultCard, cardGroup.transform.Find("Cards").transform, false);
            tutorialCardView.gameObject.SetActive(true);
            tutorialCardView.GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth, cardHeight);
            tutorialCardView.Bind(card, false);
            myCardsList.Add(tutorialCardView);
        }
        // The group is as wide as its cards side by side; for example, 3 cards of width 130 make
        // it 390 by 180.
        cardGroup.GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth * cards.Count, cardHeight);
        // The layout group is turned on once all cards are in place, so it arranges them.
        cardGroup.transform.Find("Cards").GetComponent<HorizontalLayoutGroup>().enabled = true;
    }

    /// <summary>
    /// Works out whether the hand could be declared: it needs at least one pure sequence and more
    /// than one sequence, with sequences counted using the joker. Each CardGroupView under this
    /// object then updates its label with that result.
    /// </summary>
    private void UpdateLabel(IReadOnlyCollection<List<Card>> cards)
    {
        var jokerCard = cardsConfig.GetCard("Joker");
        var isAnyPureSeq = cards.Any(CardUtils.IsPureSequence);
        var sequenceCount = cards.Count(x => CardUtils.IsSequence(x, jokerCard));
        var isValidDeclare = isAnyPureSeq && sequenceCount > 1;
        
        foreach (var cardGroup in transform.GetComponentsInChildren<CardGroupView>())
        {
            cardGroup.UpdateLabel(jokerCard, isAnyPureSeq, isValidDeclare, false);
        }
    }

    /// <summary>
    /// A blank string makes every card unclickable; otherwise only the cards named in the string
    /// stay clickable.
    /// </summary>
    public void SetCardEnable (string cardGroupString)
    {
        if (string.IsNullOrWhiteSpace(cardGroupString)) {
            foreach(var myCard in myCardsList)
            {
                myCard.clickable(false);
            }
            return;
        }

        List<Card> cardLst = cardsConfig.GetCards(cardGroupString).ToList();

        foreach(var myCard in myCardsList)
        {
            if (cardLst.Contains(myCard.Card)) {
                myCard.clickable(true);
            }
            else
            {
                myCard.clickable(false);
            }
        }
    }

    /// <summary>
    /// A blank string removes every highlight; otherwise only the cards named in the string are
    /// outlined.
    /// </summary>
    public void SetCardHighlgit (string cardGroupString)
    {
        if (string.IsNullOrWhiteSpace(cardGroupString)) {
            foreach(var myCard in myCardsList)
            {
                myCard.highlightCard(false);
            }
            return;
        }

        List<Card> cardLst = cardsConfig.GetCards(cardGroupString).ToList();

        foreach(var myCard in myCardsList)
        {
            if (cardLst.Contains(myCard.Card)) {
                myCard.highlightCard(true);
            }
            else
            {
                myCard.highlightCard(false);
            }
        }
    }

    /// <summary>
    /// Follows the same pattern for selection; a blank string deselects every card.
    /// </summary>
    public void SetCardSelected (string cardGroupString)
    {
        if (string.IsNullOrWhiteSpace(cardGroupString)) {
            foreach(var myCard in myCardsList)
            {
                myCard.selected(false);
            }
            return;
        }

        List<Card> cardLst = cardsConfig.GetCards(cardGroupString).ToList();

        foreach(var myCard in myCardsList)
        {
            if (cardLst.Contains(myCard.Card)) {
                myCard.selected(true);
            }
            else
            {
                myCard.selected(false);
            }
        }
    }

    public void deSelectedAllCards()
    { 
        foreach(var myCard in myCardsList)
        {
            myCard.selected(false);
        }
    }

    public Vector3 CardPositionToTake()
    {
        return moveCardPlaceObj.transform.position;
    }

    /// <summary>
    /// Matches by CardName, which Bind sets to the name of the card's sprite; returns the first
    /// match, or null if none matches.
    /// </summary>
    public GameObject getMyCardObject (string cardString)
    {
        foreach(var myCard in myCardsList)
        {
            if (myCard.CardName == cardString) {
                return myCard.gameObject;
            }
        }
        return null;
    }

    public TutorialCardView getMyCardView (string cardString)
    {
        foreach(var myCard in myCardsList)
        {
            if (myCard.CardName == cardString) {
                return myCard;
            }
        }
        return null;
    }

    /// <summary>
    /// Entry i of the comma-separated string labels group i, so the string must have no more
    /// entries than there are groups. A blank string clears every label and marks every group
    /// valid.
    /// </summary>
    public void setSequenceLabel(string cardGroupString)
    {
        if (string.IsNullOrWhiteSpace(cardGroupString)) {
            foreach(var cardGroup in cardGroupViewLst)
            {
                cardGroup.textDescription.text = "";
                cardGroup.imageBackground.color = rummyConfig.ColorValid;
            }
            return;
        }

        List<string> cardGroupStrLst = cardGroupString.Split(',').ToList();
        if(cardGroupStrLst.Count > 0) {
            for (int i = 0; i < cardGroupStrLst.Count; i++)
            {
                var cardGroup = cardGroupViewLst[i];

                // The words are checked in this order, so an entry that contains both "Pure" and
                // "Sequence" is labelled pure.
                if (cardGroupStrLst[i].Contains("Pure"))
                {
                    cardGroup.textDescription.text = LocalizeFontManager.Instance.GetStringFor("Pure Seq");
                    cardGroup.imageBackground.color = rummyConfig.ColorValid;
                }
                else if(cardGroupStrLst[i].Contains("Sequence")) {
                    cardGroup.textDescription.text = LocalizeFontManager.Instance.GetStringFor("Sequence");
                    cardGroup.imageBackground.color = rummyConfig.ColorValid;
                }
                else if(cardGroupStrLst[i].Contains("Set"))
                {
                    cardGroup.textDescription.text = LocalizeFontManager.Instance.GetStringFor("Set");
                    cardGroup.imageBackground.color = rummyConfig.ColorValid;
                }
                else {
                    cardGroup.textDescription.text = LocalizeFontManager.Instance.GetStringFor("Invalid");
                    cardGroup.imageBackground.color = rummyConfig.ColorInvalid;
                }
            }
        }
    }
}
