/*
 * Shows and hides the Rummy action buttons (drop, discard, declare, group, confirm) based on the
 * room's game state, whose turn it is and how many cards are selected. In Start it registers as a
 * listener for selected-card and game-state changes on the shared rummy context. A selected-card
 * event stores the new list and reruns UpdateUI. A game-state event first hides every button and
 * clears any selection, then reruns UpdateUI.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class CardActionsManager : MonoBehaviour, IAnySelectedCardsListener, IRummyAnyGameStateListener
    {
        /// <summary>
        /// Assigned in Awake, so it holds whichever instance woke last.
        /// </summary>
        public static CardActionsManager Instance;

        [SerializeField] private TextMeshProUGUI txtDropAmount;
        [SerializeField] private Button btnDrop;
        [SerializeField] private Button btnDiscard;
        [SerializeField] private Button btnDeclare;
        [SerializeField] private Button btnGroup;
        [SerializeField] private Button btnConfirm;
        private List<CardView> _selectedCards = new();

        private void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            RummyContext context = Contexts.sharedInstance.rummy;

            // Each listener sits on its own new entity, and the generated event systems call
            // OnAnySelectedCards or OnAnyGameState back on this object.
            context.CreateEntity().AddAnySelectedCardsListener(this);
            context.CreateEntity().AddRummyAnyGameStateListener(this);
        }

        public void OnAnySelectedCards(RummyEntity entity, List<CardView> value)
        {
            _selectedCards = value;

            UpdateUI();
        }

        public void UpdateUI()
        {
            RummyContext context = Contexts.sharedInstance.rummy;

            if (!context.IsActiveSelf()) return;

            var gameState = context.roomEntity.gameState.value;

            // The three branches exclude each other, and each branch only touches its own buttons.
            // Buttons outside the chosen branch keep their previous state, which is why
            // OnAnyGameState calls ResetButtons before this.
            if (gameState == "Declaring")
            {
                btnDeclare.gameObject.SetActive(!context.IsMyDeclared());
                // Grouping needs at least two selected cards: with 2 selected the button shows,
                // with 1 it stays hidden.
                btnGroup.gameObject.SetActive(!context.IsMyDeclared() && _selectedCards.Count > 1);
            }
            else if (context.IsMyTurnArrangeCards())
            {
                btnConfirm.gameObject.SetActive(true);
                btnGroup.gameObject.SetActive(_selectedCards.Count > 1);
            }
            else
            {
                btnGroup.gameObject.SetActive(_selectedCards.Count > 1);

                btnDrop.gameObject.SetActive(context.IsMyTurnAndCardNotRequested());
                txtDropAmount.text = LocalizeFontManager.Instance.GetStringFor("Drop") + "\n₹" + context.GetMyDropAmount();

                // Discard and declare both need exactly one selected card, and the card request
                // for this turn must already have been made.
                btnDiscard.gameObject.SetActive(context.IsMyTurnAndCardRequested() && _selectedCards.Count == 1);
                btnDeclare.gameObject.SetActive(context.IsMyTurnAndCardRequested() && _selectedCards.Count == 1);
            }
        }

        public void ResetPanel()
        {
            ResetButtons();
        }

        public void GameOver()
        {
            ResetButtons();
        }

        private void ResetButtons()
        {
            // Only an existing selection is replaced, and it is replaced with an empty list.
            if (Contexts.sharedInstance.rummy.hasSelectedCards)
                Contexts.sharedInstance.rummy.ReplaceSelectedCards(new());
            
            btnDrop.gameObject.SetActive(false);
            btnDiscard.gameObject.SetActive(false);
            btnDeclare.gameObject.SetActive(false);
            btnGroup.gameObject.SetActive(false);
            btnConfirm.gameObject.SetActive(false);
        }

        public void OnAnyGameState(RummyEntity entity, string value)
        {
            // Hiding everything first stops buttons shown in the previous state from staying
            // visible when the new state's branch does not touch them.
            ResetButtons();
            UpdateUI();
        }
    }
}
