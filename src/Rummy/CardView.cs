using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    /// <summary>
    /// One card of the hand: shows the bound Card and, while clickable, toggles its place in the
    /// context's selected cards on click.
    /// </summary>
    public class CardView : MonoBehaviour
    {
        private Image _cardImage;
        private Button _button;
        [SerializeField]
        private GameObject jokerIcon;

        private bool _clickable = true;
        public Card Card { get; private set; }

        private void Awake()
        {
            _cardImage = GetComponent<Image>();
            _button = GetComponent<Button>();
            if (_button)
            {
                _button.onClick.AddListener(OnClick);
            }
        }

        public void Bind(Card card, Card jokerCard, bool clickable)
        {
            Card = card;
            _clickable = clickable;
            // As in the tutorial view: non-jokers of the cut joker's rank, or aces when the cut card is a joker.
            jokerIcon.SetActive(
                !card.joker && (
                    jokerCard.joker && card.cardRank == CardRankEnum.ACE
                    || !jokerCard.joker && card.cardRank == jokerCard.cardRank
                )
            );
            if (_cardImage)
            {
                _cardImage.raycastTarget = _clickable;
                _cardImage.sprite = card.image;
            }
        }

        public void OnClick()
        {
            if (!_clickable) return;
            var context = Contexts.sharedInstance.rummy;
            var selected = context.hasSelectedCards ? new List<CardView>(context.selectedCards.Value) : new List<CardView>();
            if (!selected.Remove(this))
            {
                selected.Add(this);
            }
            context.ReplaceSelectedCards(selected);
            if (_cardImage)
            {
                _cardImage.color = selected.Contains(this) ? Color.grey : Color.white;
            }
        }
    }
}
