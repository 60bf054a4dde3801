/*
 * Shows the discard history of active rummy players: one toggle button per player and the
 * discarded cards of the selected one. Each enable rebuilds both lists and selects the first
 * player. A DiscardUserButton calls TabSelected through the static Instance when its toggle turns
 * on, and that redraws the cards. Discards are read from a comma-separated string on the player
 * entity and drawn together with the room's joker card.
 */
using System.Linq;
using Rummy;
using UnityEngine;
using UnityEngine.UI;

public class DiscardHistoryManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awoken manager; the buttons reach the manager only through
    /// it.
    /// </summary>
    public static DiscardHistoryManager Instance;
    [SerializeField] private Transform contentUsers;

    [SerializeField] private Transform contentCards;
    [SerializeField] private DiscardUserButton userButtonPrefab;

    [SerializeField] private CardView cardPrefab;
    [SerializeField] private ToggleGroup userToggleGroup;

    private RummyEntity _selectedPlayer;

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        SetupLayout();
    }

    private void SetupLayout()
    {
        contentUsers.Clear();
        contentCards.Clear();

        RummyEntity[] players = Contexts.sharedInstance.rummy.
            GetGroup(RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerActive)).GetEntities();

        // With no active players nothing is selected, so ShowCards is never reached with a null
        // selection.
        if (players.Length == 0)
        {
            return;
        }

        foreach (var player in players)
        {
            var userView = Instantiate(userButtonPrefab, contentUsers, false);
            userView.Bind(player, userToggleGroup);
        }

        _selectedPlayer = players.First();
        ShowCards();
    }

    public void TabSelected(RummyEntity userEntity)
    {
        _selectedPlayer = userEntity;
        ShowCards();
    }

    private void ShowCards()
    {
        contentCards.Clear();
        var rummyContext = Contexts.sharedInstance.rummy;
        // A missing or blank history leaves the card area empty.
        if (!_selectedPlayer.hasDiscardHistory || string.IsNullOrWhiteSpace(_selectedPlayer.discardHistory.Value))
        {
            return;
        }

        var discardedCards = _selectedPlayer.discardHistory.Value;
        var cardList = rummyContext.cards.value.GetCards(discardedCards);

        // Resolves the room's current joker once, and every card view is bound with it.
        var jokerCard = rummyContext.cards.value.GetCard(rummyContext.roomEntity.jokerCard.Value);
        cardList.ForEach(card =>
        {
            var cardView = Instantiate(cardPrefab, contentCards, false);
            cardView.Bind(card, jokerCard, false);
        });
    }
}
