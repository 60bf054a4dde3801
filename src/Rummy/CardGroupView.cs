/*
 * Renders one group of cards as a row of CardView children, each sized cardWidth by cardHeight.
 * The whole row is rebuilt from the card list after every add or remove. An inactive dummy card
 * sits first in the row so SetDummyActive can open a gap while a card is dragged over the group.
 * OnCardDrag reports this group to CardsSorter when the dragged card lies over it. UpdateLabel
 * classifies the current cards through CardUtils and sets the label to match.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rummy
{
    public class CardGroupView : MonoBehaviour
    {
        [SerializeField] private RectTransform cardsContent;
        [SerializeField] private CardGroupLabelView labelObject;

        /// <summary>
        /// AddCards keeps the caller's list itself, so AddCard and RemoveCard change that same
        /// list.
        /// </summary>
        private List<Card> _cards = new();
        private GameObject _dummyCard;
        /// <summary>
        /// Pixel size per card. The setters only take effect on the next AddCards or SetDummyActive
        /// call, because sizes are applied when those run.
        /// </summary>
        private int cardWidth = 130, cardHeight = 180;

        public int CardWidth
        {
            set => cardWidth = value;
        }

        public int CardHeight
        {
            set => cardHeight = value;
        }

        public void AddCards(List<Card> cards, Card jokerCard, bool clickable = true)
        {
            _cards = cards;

            // An empty list destroys this group's GameObject, so removing the last card removes
            // the whole view.
            if (!_cards.Any())
            {
                Destroy(this.gameObject);
                return;
            }

            RummyContext context = Contexts.sharedInstance.rummy;

            CardView cardObject = context.rummyConfigs.value.card;
            GameObject dummyCardObject = context.rummyConfigs.value.dummyCard;

            cardsContent.Clear();

            // The dummy is created before the cards, so it is the first child, and it starts
            // hidden.
            _dummyCard = Instantiate(dummyCardObject, cardsContent, false);
            _dummyCard.GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth, cardHeight);
            _dummyCard.SetActive(false);

            foreach (var card in cards)
            {
                CardView cardView = Instantiate(cardObject, cardsContent, false);
                cardView.GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth, cardHeight);
                cardView.Bind(card, jokerCard, clickable);
            }

            // Group width is card count times card width: 4 cards at 130 give 520 by 180.
            GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth * cards.Count, cardHeight);
        }

        public void AddCard(Card card, Card jokerCard)
        {
            _cards.Add(card);
            AddCards(_cards, jokerCard);
        }

        public void RemoveCard(Card card, Card jokerCard)
        {
            _cards.Remove(card);
            AddCards(_cards, jokerCard);
        }

        public void UpdateLabel(Card jokerCard, bool showLabelText = false, bool hasFirstLife = false, bool hasSecondLife = false)
        {
            labelObject.SetEnableText(showLabelText);

            // Checks run in this order and the first match wins, so a pure sequence is never
            // labelled as a plain sequence or a set.
            if (CardUtils.IsPureSequence(_cards))
                labelObject.SetPureSequence();

            else if (CardUtils.IsSequence(_cards, jokerCard))
                labelObject.SetSequence(hasFirstLife);

            else if (CardUtils.IsSet(_cards, jokerCard))
                labelObject.SetSet(hasFirstLife, hasSecondLife);

            else if (CardUtils.AllJokers(_cards, jokerCard))
                labelObject.SetValid();

            else
                labelObject.SetInvalid(_cards.Count > 2);
        }

        public List<Card> GetCards() => _cards;

        public void OnCardDrag(CardView cardView)
        {
            var corners = new Vector3[4];

            var rectTransform = GetComponent<RectTransform>();
            rectTransform.GetWorldCorners(corners);

            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so indices 1
            // and 2 give the left and right x edges.
            var topLeftCorner = corners[1];
            var topRightCorner = corners[2];

            var leftX = topLeftCorner.x;
            var rightX = topRightCorner.x;

            var cardX = cardView.transform.position.x;

            var hasOverlapped = cardView.GetComponent<RectTransform>().RectOverlaps(rectTransform);

            // The card's x position must fall inside the group's horizontal span and its rect must
            // overlap the group. Both conditions are needed before the sorter is told.
            if (cardX >= leftX && cardX <= rightX && hasOverlapped)
                CardsSorter.Instance.OnGroupMatched(this);
        }

        public List<CardView> GetCardsViews() => cardsContent.GetComponentsInChildren<CardView>().ToList();

        public void SetDummyActive(bool isActive, CardGroupView fromView)
        {
            _dummyCard.SetActive(isActive);

            // The width adds a slot for the visible gap and drops one when the drag started from
            // this group. Example: 3 cards, dummy on, same group gives 3 + 1 - 1 = 3 card widths.
            var cardCount = _cards.Count + (isActive ? 1 : 0);

            cardCount -= this == fromView ? 1 : 0;

            GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth * cardCount, cardHeight);
        }

        /// <summary>
        /// Re-parents the dragged view back into this group's content.
        /// </summary>
        public void SetBack(CardView selectedCard) => selectedCard.transform.SetParent(cardsContent);
    }
}
