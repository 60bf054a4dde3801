/*
 * Receives UI button calls and turns each into a ButtonClick entity for ButtonClickHandleSystem,
 * reachable through the static Instance set in Awake.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Poker
{
    public class InputManager : MonoBehaviour
    {
        /// <summary>
        /// Null until Awake runs; the last instance to wake replaces any earlier one.
        /// </summary>
        public static InputManager Instance;

        private void Awake()
        {
            Instance = this;
        }

        public void OnFoldClick()
        {
            // The selected bet is zeroed first so fold, check and call send an amount of 0 rather
            // than a leftover raise; all-in ignores it and sends the player's chips.
            Contexts.sharedInstance.poker.ReplaceSelectedBet(0);
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(ButtonType.Fold);
        }

        public void OnCheckClick()
        {
            Contexts.sharedInstance.poker.ReplaceSelectedBet(0);
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(ButtonType.Check);
        }

        public void OnCallClick()
        {
            Contexts.sharedInstance.poker.ReplaceSelectedBet(0);
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(ButtonType.Call);
        }

        public void OnAllInClick()
        {
            Contexts.sharedInstance.poker.ReplaceSelectedBet(0);
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(ButtonType.AllIn);
        }

        /// <summary>
        /// Leaving the table does not touch the selected bet.
        /// </summary>
        public void OnBackToLobbyClick()
        {
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(ButtonType.BackToLobby);
        }

        public void OnChangeTable()
        {
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(ButtonType.ChangeTable);
        }

        /// <summary>
        /// The tip last tapped: ButtonClickHandleSystem sends it, and the thanks name it.
        /// </summary>
        public int SelectedTip { get; private set; }

        public void OnSendTipsClick(int amount)
        {
            // Set before the click entity exists, so the amount is ready when the click is
            // handled.
            SelectedTip = amount;
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(ButtonType.SendTips);
        }
    }
}
