/*
 * Handles the rummy table's buttons. Each handler checks the current card selection and the local
 * player's turn state through RummyContextExtensions. It then queues a command as a message entity
 * through NetworkEntityService. Grouping and confirming also redraw the hand at once through
 * CardsSorter, without waiting for the server. Discard and declare clear the selection after
 * sending. Instance is set in Awake, so the last instance to wake wins.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Rummy
{
    /// <summary>
    /// Button handlers of the rummy table: each sends its command to the server, which answers
    /// with new room and user variables.
    /// </summary>
    public class InputManager : MonoBehaviour
    {
        public static InputManager Instance;

        [SerializeField] private GameObject handHistoryPanel;
        [SerializeField] private GameObject discardHistoryPanel;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Without a selectedCards component this returns a new empty list, so the count checks
        /// below simply fail.
        /// </summary>
        private static List<CardView> Selected => Contexts.sharedInstance.rummy.hasSelectedCards
            ? Contexts.sharedInstance.rummy.selectedCards.Value
            : new List<CardView>();

        public void OnDeckClick()
        {
            RequestCard("deck");
        }

        public void OnDiscardPileClick()
        {
            RequestCard("discard");
        }

        private static void RequestCard(string from)
        {
            // A card can be taken only on my turn before one has been requested, so a second tap
            // in the same turn sends nothing.
            if (!Contexts.sharedInstance.rummy.IsMyTurnAndCardNotRequested()) return;
            var data = new SFSObject();
            data.PutUtfString("from", from);
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.RequestCard, data);
        }

        public void OnGroupClick()
        {
            // Grouping needs at least two selected cards, and any fewer returns without sending
            // anything.
            if (Selected.Count < 2) return;
            SendGroups(CardsSorter.Instance.GroupSelected(Selected));
        }

        /// <summary>
        /// Confirms the arranged groups (the turn to arrange cards, or a declare by the others).
        /// </summary>
        public void OnConfirmClick()
        {
            SendGroups(CardsSorter.Instance.HandString);
        }

        private static void SendGroups(string cards)
        {
            var data = new SFSObject();
            data.PutUtfString("cards", cards);
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.CardGroupUpdate, data);
            // The hand is redrawn from the same string that was sent, keeping the current joker
            // card.
            CardsSorter.Instance.ShowHand(cards, CardsSorter.Instance.JokerCard);
        }

        public void OnDiscardClick()
        {
            // Discarding needs exactly one selected card and a card already taken this turn. For
            // example, two selected cards send nothing and keep the selection.
            if (Selected.Count != 1 || !Contexts.sharedInstance.rummy.IsMyTurnAndCardRequested()) return;
            var data = new SFSObject();
            data.PutUtfString("card", Selected[0].Card.StringCard);
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.DiscardCard, data);
            Contexts.sharedInstance.rummy.ReplaceSelectedCards(new List<CardView>());
        }

        /// <summary>
        /// On my turn the selected card closes the hand and the rest is sent as the show, which the
        /// server judges; while the others declare, the groups are sent as they stand.
        /// </summary>
        public void OnDeclareClick()
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            var data = new SFSObject();
            if (context.roomEntity.isDeclaring)
            {
                // Once my declaration is recorded, later clicks in the declaring phase send
                // nothing.
                if (context.IsMyDeclared()) return;
                data.PutUtfString("cards", CardsSorter.Instance.HandString);
            }
            else
            {
                if (Selected.Count != 1 || !context.IsMyTurnAndCardRequested()) return;
                List<List<Card>> groups = CardsSorter.Instance.GroupsWithout(Selected[0]);
                data.PutUtfString("card", Selected[0].Card.StringCard);
                // Groups are joined with '|' and cards within a group with ','. For example,
                // groups {a, b} and {c} give "a,b|c", with the selected card left out.
                data.PutUtfString("cards", string.Join("|", groups.ConvertAll(cards => string.Join(",", cards.ConvertAll(card => card.StringCard)))));
            }
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.Declare, data);
            context.ReplaceSelectedCards(new List<CardView>());
        }

        public void OnDropClick()
        {
            if (!Contexts.sharedInstance.rummy.IsMyTurnAndCardNotRequested()) return;
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.Drop, new SFSObject());
        }

        public void OnHandHistoryClick()
        {
            handHistoryPanel.SetActive(true);
        }

        public void OnDiscardHistoryClick()
        {
            discardHistoryPanel.SetActive(true);
        }

        public void OnBackToLobbyClick()
        {
            Contexts.sharedInstance.network.ReplaceSceneToLoad("Dashboard");
            Contexts.sharedInstance.network.CreateEntity().isLeaveRoomCommand = true;
        }
    }
}
