/*
 * Shows one tutorial card and keeps its click, selection and highlight state. Bind sets the sprite
 * and joker icon and hooks up the button. A click toggles selection only while the card is
 * clickable, and a selected card shows a grey tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialCardView : MonoBehaviour
{
    private Image _cardImage;
    private Button _button;
    [SerializeField]
    private GameObject jokerIcon;

    private bool _clickable = true;
    public Card Card { get; private set; }
    public string CardName { get; private set; }

    private bool _selected = false;

    private void Awake()
    {
        _cardImage = GetComponent<Image>();
        _button = GetComponent<Button>();
    }

    public void Bind (Card card, bool clickable = true)
    {
        _clickable = clickable;

        if (_cardImage)
        {
            _cardImage.raycastTarget = _clickable;
        }

        // The icon marks cards that act as jokers. When the game's joker is a printed joker, every
        // ace gets it; otherwise every card of the joker's rank does, such as all fives when the
        // joker is a five. Printed jokers never show it.
        var jokerCard = RummyTutorialController.Instance.jokerCard;
        
        jokerIcon.SetActive(
            !card.joker && (
                jokerCard.joker && card.cardRank == CardRankEnum.ACE
                || !jokerCard.joker && card.cardRank == jokerCard.cardRank
            )
        );

        Card = card;
        _cardImage.enabled = true;
        _cardImage.sprite = card.image;

        if (_cardImage)
        {
            // Each Bind call adds one more listener to the button.
            _button.onClick.AddListener(() =>
            {
                if (!_clickable) return;
                _selected = !_selected;
                UpdateUI();
            });
        }

        CardName = card.image.name;
    }

    public void clickable(bool isclickable)
    {
        _clickable = isclickable;

        // Turning off raycasts lets clicks pass through the card.
        _cardImage.raycastTarget = _clickable;
    }

    public void highlightCard(bool isHighlight)
    {
        // Only changes an Outline that is already on the card: a thick green outline when
        // highlighted, a thin black one otherwise.
        if (isHighlight) {
            if (_cardImage.GetComponent<Outline>()){
                _cardImage.GetComponent<Outline>().effectColor = Color.green;
                _cardImage.GetComponent<Outline>().effectDistance = new Vector2(5, -5);
            }
        } else {
            if (_cardImage.GetComponent<Outline>()){
                _cardImage.GetComponent<Outline>().effectColor = Color.black;
                _cardImage.GetComponent<Outline>().effectDistance = new Vector2(1, -1);
            }
        }
    }

    public void selected(bool isselected)
    {
        _selected = isselected;
        UpdateUI();
    }

    private void UpdateUI()
    {
        _cardImage.color = _selected ? Color.grey : Color.white;
    }
}
