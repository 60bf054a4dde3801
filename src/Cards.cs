/*
 * A ScriptableObject card list with sprites, marked for Entitas code generation as a unique
 * component of the Rummy and Poker contexts. It turns server card strings into Card values.
 * GetCards splits a comma list and resolves each item through GetCard, which accepts either
 * "Joker" or a suit name and a rank name separated by a space.
 */
using Entitas.CodeGeneration.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Unique]
[CreateAssetMenu(menuName = "Cards")]
[Rummy, Poker]
public class Cards : ScriptableObject
{
    public List<Card> cards;

    public List<Card> GetCards(string cardsString)
    {
        // Null or empty input yields an empty list rather than a single failed lookup.
        if (string.IsNullOrEmpty(cardsString))
        {
            return new List<Card>();
        }

        var playerCardList = cardsString.Split(',').ToList();
        var playerCards = new List<Card>();
        // Order is kept. A suit and rank pair with no entry in cards adds default(Card), since
        // List.Find returns the default value for a struct. A name that is not an enum member
        // makes Enum.Parse throw.
        playerCardList.ForEach(x =>
        {
            var card = GetCard(x);
            playerCards.Add(card);
        });
        return playerCards;
    }

    internal Card GetCardByRank(string cardString)
    {
        // Suit is fixed to spades, so only the rank name in cardString matters.
        var suitEnum = CardSuitEnum.SPADES;
        var rankEnum = (CardRankEnum)(Enum.Parse(typeof(CardRankEnum), cardString.Trim()));

        return cards.Find(cardToFind =>
            cardToFind.cardRank == rankEnum && cardToFind.cardSuit == suitEnum);
    }

    public Card GetCard(string stringCard)
    {
        stringCard = stringCard.Trim();
        if (stringCard == "Joker")
        {
            return cards.Find(x => x.joker);
        }

        // The first space-separated token must name a CardSuitEnum member and the second a
        // CardRankEnum member.
        var cardSuit = stringCard.Split(' ')[0];
        var cardRank = stringCard.Split(' ')[1];

        var suitEnum = (CardSuitEnum)(Enum.Parse(typeof(CardSuitEnum), cardSuit.Trim()));
        var rankEnum = (CardRankEnum)(Enum.Parse(typeof(CardRankEnum), cardRank.Trim()));

        return cards.Find(cardToFind =>
            cardToFind.cardRank == rankEnum && cardToFind.cardSuit == suitEnum);
    }
}

[System.Serializable]
public struct Card
{
    public bool joker;

    public CardSuitEnum cardSuit;
    public CardRankEnum cardRank;
    public Sprite image;

    /// <summary>
    /// Mirrors GetCard: suit then rank with one space, or "Joker", so the result parses back
    /// through GetCard.
    /// </summary>
    public string StringCard
    {
        get
        {
            if (!joker)
            {
                return string.Format("{0} {1}", cardSuit, cardRank);
            }

            return "Joker";
        }
    }
}
