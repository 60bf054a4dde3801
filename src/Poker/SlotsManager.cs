/*
 * Poker hooks for the shared slot manager: a static Instance set in Awake, the table-amount dialog
 * to open, and the local seat read from the context's unique MySlot value.
 */
using UnityEngine;
using Common;

namespace Poker
{
    public class SlotsManager : BaseSlotManager
    {
        public static SlotsManager Instance;

        private void Awake()
        {
            Instance = this;
        }
        
        protected override void ShowTableAmountDialog()
        {
            TableAmountDialog.Instance.ShowDialog();
        }
        
        protected override bool HasMySlot()
        {
            return Contexts.sharedInstance.poker.hasMySlot;
        }
        
        protected override int GetMySlot()
        {
            // Precondition: MySlot must be set, as HasMySlot reports.
            return Contexts.sharedInstance.poker.mySlot.value;
        }
    }
}
