using System.Linq;
using DG.Tweening;
using Rummy;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Rummy tutorial scene: goes through the scripted steps. A step lays out its hand, if it has one,
/// in groups with the label each group earns under the rules, and enables and highlights its card;
/// the tap on that card selects it, takes it to the card place and moves on to the next step.
/// </summary>
public class RummyTutorialController : MonoBehaviour
{
    /// <summary>
    /// Last instance to run Awake wins, as with TutorialCardSorter.
    /// </summary>
    public static RummyTutorialController Instance;

    public Card jokerCard;
    [SerializeField] private Cards cards;

    [System.Serializable]
    public struct TutorialStep
    {
        /// <summary>
        /// Groups of cards joined by '|'; empty keeps the hand as it is.
        /// </summary>
        public string hand;

        /// <summary>
        /// The card to tap; empty on the last step.
        /// </summary>
        public string card;
    }

    /// <summary>
    /// The dealt hand, where the two and three of diamonds and the joker are taken to make a
    /// sequence; the hand so arranged, with the card to discard left alone; the finished show.
    /// The cut card is a printed joker, so aces are wild.
    /// </summary>
    [SerializeField] private TutorialStep[] steps =
    {
        new TutorialStep { hand = "HEARTS CARD_4,HEARTS CARD_5,HEARTS CARD_6|SPADES CARD_9,SPADES CARD_10,CLUBS ACE|CLUBS KING,DIAMONDS KING,HEARTS KING|DIAMONDS CARD_2,CLUBS CARD_7,Joker,DIAMONDS CARD_3", card = "DIAMONDS CARD_2" },
        new TutorialStep { card = "DIAMONDS CARD_3" },
        new TutorialStep { card = "Joker" },
        new TutorialStep { hand = "HEARTS CARD_4,HEARTS CARD_5,HEARTS CARD_6|SPADES CARD_9,SPADES CARD_10,CLUBS ACE|CLUBS KING,DIAMONDS KING,HEARTS KING|DIAMONDS CARD_2,DIAMONDS CARD_3,Joker|CLUBS CARD_7", card = "CLUBS CARD_7" },
        new TutorialStep { hand = "HEARTS CARD_4,HEARTS CARD_5,HEARTS CARD_6|SPADES CARD_9,SPADES CARD_10,CLUBS ACE|CLUBS KING,DIAMONDS KING,HEARTS KING|DIAMONDS CARD_2,DIAMONDS CARD_3,Joker" }
    };

    private int _step;

    private void Awake()
    {
        Instance = this;
        jokerCard = cards.GetCard("Joker");
    }

    private void Start()
    {
        ShowStep(0);
    }

    private void ShowStep(int step)
    {
        _step = step;
        TutorialCardSorter sorter = TutorialCardSorter.Instance;
        string hand = steps[step].hand;
        if (!string.IsNullOrEmpty(hand))
        {
            sorter.InitializeCards(hand);
            sorter.setSequenceLabel(string.Join(",", hand.Split('|').Select(group => Label(cards.GetCards(group)))));
        }

        string card = steps[step].card;
        sorter.SetCardEnable(card);
        sorter.SetCardHighlgit(card);
        if (string.IsNullOrEmpty(card)) return;
        TutorialCardView view = sorter.getMyCardView(cards.GetCard(card).image.name);
        view.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_step != step) return;
            _step = step + 1;
            view.transform.DOMove(sorter.CardPositionToTake(), 0.3f).OnComplete(() => ShowStep(step + 1));
        });
    }

    public void OnBackToLobbyClick()
    {
        SceneManager.LoadScene("Dashboard");
    }

    private string Label(System.Collections.Generic.List<Card> group)
    {
        if (CardUtils.IsPureSequence(group)) return "Pure";
        if (CardUtils.IsSequence(group, jokerCard)) return "Sequence";
        if (CardUtils.IsSet(group, jokerCard)) return "Set";
        return "Invalid";
    }
}
