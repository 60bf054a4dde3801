using System.Linq;
using Rummy;
using UnityEngine;

/// <summary>
/// Rummy tutorial scene: lays out the scripted hands, step by step, in their groups with the
/// label each group earns under the rules.
/// </summary>
public class RummyTutorialController : MonoBehaviour
{
    /// <summary>
    /// Last instance to run Awake wins, as with TutorialCardSorter.
    /// </summary>
    public static RummyTutorialController Instance;

    public Card jokerCard;
    [SerializeField] private Cards cards;

    /// <summary>
    /// The dealt hand, then the same cards arranged into a show with the
    /// card to discard left alone. The cut card is a printed
    /// joker, so aces are wild.
    /// </summary>
    [SerializeField] private string[] steps =
    {
        "HEARTS CARD_4,HEARTS CARD_5,HEARTS CARD_6|SPADES CARD_9,SPADES CARD_10,CLUBS ACE|CLUBS KING,DIAMONDS KING,HEARTS KING|DIAMONDS CARD_2,CLUBS CARD_7,Joker,DIAMONDS CARD_3",
        "HEARTS CARD_4,HEARTS CARD_5,HEARTS CARD_6|SPADES CARD_9,SPADES CARD_10,CLUBS ACE|CLUBS KING,DIAMONDS KING,HEARTS KING|DIAMONDS CARD_2,DIAMONDS CARD_3,Joker|CLUBS CARD_7"
    };

    public int Step { get; private set; }

    /// <summary>
    /// The hand as shown: each group's cards and its label.
    /// </summary>
    public string Hand => string.Join(" | ", TutorialCardSorter.Instance.cardGroupViewLst.Select(group =>
        string.Join(",", group.obj.GetComponentsInChildren<TutorialCardView>().Select(card => card.Card.StringCard)) + " [" + group.textDescription.text + "]"));

    private void Awake()
    {
        Instance = this;
        jokerCard = cards.GetCard("Joker");
    }

    private void Start()
    {
        ShowStep(0);
    }

    public void NextStep()
    {
        ShowStep(Mathf.Min(Step + 1, steps.Length - 1));
    }

    public void ShowStep(int step)
    {
        Step = step;
        TutorialCardSorter.Instance.InitializeCards(steps[step]);
        TutorialCardSorter.Instance.setSequenceLabel(string.Join(",", steps[step].Split('|').Select(group => Label(cards.GetCards(group)))));
    }

    private string Label(System.Collections.Generic.List<Card> group)
    {
        if (CardUtils.IsPureSequence(group)) return "Pure";
        if (CardUtils.IsSequence(group, jokerCard)) return "Sequence";
        if (CardUtils.IsSet(group, jokerCard)) return "Set";
        return "Invalid";
    }
}
