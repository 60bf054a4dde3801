using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rummy
{
    /// <summary>
    /// Hand of card groups at the rummy table. While a card is dragged, the group it is over
    /// shows a placeholder for it.
    /// </summary>
    public class CardsSorter : MonoBehaviour
    {
        public static CardsSorter Instance;

        private readonly List<CardGroupView> _groups = new List<CardGroupView>();
        private Card _jokerCard;

        /// <summary>
        /// The group the dragged card came from, set by the drag that starts.
        /// </summary>
        public CardGroupView DragFromGroup { get; set; }
        public CardGroupView MatchedGroup { get; private set; }

        /// <summary>
        /// The hand as the server takes it: cards "SUIT RANK" joined by ',', groups by '|'.
        /// </summary>
        public string HandString => string.Join("|", _groups.Select(group => string.Join(",", group.GetCards().Select(card => card.StringCard))));

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Rebuilds the groups from the hand string and labels them; the selection is cleared.
        /// </summary>
        public void ShowHand(string cardsString, Card jokerCard)
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            _jokerCard = jokerCard;
            _groups.Clear();
            transform.Clear();
            foreach (string group in cardsString.Split('|'))
            {
                List<Card> cards = context.cards.value.GetCards(group);
                if (cards.Count == 0) continue;
                CardGroupView view = Instantiate(context.rummyConfigs.value.cardGroupView, transform, false);
                view.AddCards(cards, jokerCard);
                _groups.Add(view);
            }

            // A show needs a pure sequence (first life) and one more sequence (second life).
            List<List<Card>> hand = _groups.Select(group => group.GetCards()).ToList();
            bool hasFirstLife = hand.Any(CardUtils.IsPureSequence);
            bool hasSecondLife = hasFirstLife && hand.Count(cards => CardUtils.IsSequence(cards, jokerCard)) > 1;
            _groups.ForEach(group => group.UpdateLabel(jokerCard, true, hasFirstLife, hasSecondLife));

            if (context.hasSelectedCards && context.selectedCards.Value.Count > 0)
            {
                context.ReplaceSelectedCards(new List<CardView>());
            }
        }

        /// <summary>
        /// The hand with the selected cards taken out of their groups and put together as a new
        /// last group.
        /// </summary>
        public string GroupSelected(List<CardView> selected)
        {
            var groups = _groups.Select(group => group.GetCardsViews().Where(view => !selected.Contains(view)).Select(view => view.Card.StringCard)).ToList();
            groups.Add(selected.Select(view => view.Card.StringCard));
            return string.Join("|", groups.Where(group => group.Any()).Select(group => string.Join(",", group)));
        }

        /// <summary>
        /// The groups left once the given card (a selected view) is taken out, for a discard or a
        /// declare.
        /// </summary>
        public List<List<Card>> GroupsWithout(CardView card)
        {
            return _groups.Select(group => group.GetCardsViews().Where(view => view != card).Select(view => view.Card).ToList())
                .Where(group => group.Any()).ToList();
        }

        public Card JokerCard => _jokerCard;

        public void OnGroupMatched(CardGroupView group)
        {
            if (MatchedGroup == group) return;

            if (MatchedGroup != null)
            {
                MatchedGroup.SetDummyActive(false, DragFromGroup);
            }

            MatchedGroup = group;
            group.SetDummyActive(true, DragFromGroup);
        }
    }
}
