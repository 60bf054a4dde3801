/*
 * A callback receiving a RummyEntity and a list of Rummy CardView objects.
 */
using System.Collections.Generic;
using Rummy;
public interface IAnySelectedCardsListener
{
    void OnAnySelectedCards(RummyEntity entity, List<CardView> value);
}
