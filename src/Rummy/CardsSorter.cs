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

        /// <summary>
        /// The group the dragged card came from, set by the drag that starts.
        /// </summary>
        public CardGroupView DragFromGroup { get; set; }
        public CardGroupView MatchedGroup { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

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
