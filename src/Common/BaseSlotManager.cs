using System.Collections.Generic;
using System.Linq;
using TeenPatti;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// The table's seats. An empty seat clicked by a player without one opens the buy-in dialog.
    /// </summary>
    public abstract class BaseSlotManager : MonoBehaviour
    {
        public List<SlotView> slots = new List<SlotView>();
        public bool staticPosition;

        /// <summary>
        /// The server slot of the empty seat clicked last; -1 before any.
        /// </summary>
        public int SelectedSlot { get; private set; } = -1;

        protected virtual void Start()
        {
            foreach (var slot in slots)
            {
                var clicked = slot;
                clicked.button.onClick.AddListener(() => OnSlotClick(clicked));
            }
        }

        protected abstract void ShowTableAmountDialog();

        protected abstract bool HasMySlot();

        protected abstract int GetMySlot();

        public SlotView GetSlot(int slot)
        {
            return slots.First(view => view.actualNumber == slot);
        }

        /// <summary>
        /// Turns the table so the seat of the given slot stands at the target position; every other
        /// seat moves round by the same step.
        /// </summary>
        public void SiftPositions(int slot, int target)
        {
            var positions = slots.OrderBy(view => view.number).Select(view => view.transform.position).ToList();
            int count = positions.Count;
            int step = target - GetSlot(slot).number;
            foreach (var view in slots)
            {
                view.number = ((view.number + step) % count + count) % count;
                view.transform.position = positions[view.number];
            }
        }

        public void OnSlotClick(SlotView slot)
        {
            if (HasMySlot()) return;
            SelectedSlot = slot.actualNumber;
            ShowTableAmountDialog();
        }
    }
}
