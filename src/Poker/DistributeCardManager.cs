/*
 * Animates the deal and then reveals hands. A distribute-card event starts a half-second wait,
 * then two rounds of face-down cards, one per active player per round in view-index order, each a
 * prefab copy tweened from the spawn point to the player's card image. A game-over event stops
 * every coroutine. The state turning "Running" waits 0.8 seconds, stops the deal, resets card
 * views and shows the local player's own cards.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Poker
{
    public class DistributeCardManager : MonoBehaviour, IPokerAnyDistributeCardListener, IPokerAnyGameOverListener, IPokerAnyGameStateListener
    {
        private Contexts            contexts;
        private IGroup<PokerEntity> playersGroup;
        /// <summary>
        /// Handle of the running deal, kept so OnRunningState can stop it.
        /// </summary>
        private Coroutine           distributeRoutine;

        public void Start()
        {
            contexts     = Contexts.sharedInstance;
            playersGroup = contexts.poker.GetGroup(PokerMatcher.AllOf(
                                            PokerMatcher.Player,
                                            PokerMatcher.PlayerView,
                                            PokerMatcher.PlayerActive,
                                            PokerMatcher.ViewIndex));

            // Each listener sits on its own entity, and the generated event systems call back into
            // the three On methods.
            contexts.poker.CreateEntity().AddPokerAnyDistributeCardListener(this);
            contexts.poker.CreateEntity().AddPokerAnyGameOverListener(this);
            contexts.poker.CreateEntity().AddPokerAnyGameStateListener(this);
        }

        public void OnAnyDistributeCard(PokerEntity entity)
        {
            distributeRoutine = StartCoroutine(StartDistributeCard());

            entity.isDestroy = true;
        }

        private IEnumerator StartDistributeCard()
        {
            yield return new WaitForSeconds(.5f);

            PokerConfigsComponent config          = contexts.poker.pokerConfigs;
            Transform             cardSpawnPos    = contexts.poker.refs.Value.cardSpawnPosition;
            List<PokerEntity>     players         = new List<PokerEntity>(playersGroup.GetEntities());
            // Each card takes 0.4 seconds divided by the player count, so one pass round the table
            // lasts 0.4 seconds. With 4 players each card takes 0.1 seconds and both passes take
            // 0.8 seconds after the 0.5-second wait.
            float                 time            = .4f / players.Count;

            // The outer loop is the card slot, so every player gets card 0 before anyone gets card
            // 1.
            for(int i=0;i<2;i++)
            {
                foreach(PokerEntity player in players.OrderBy(x => x.viewIndex.value))
                {
                    // Read again at each step, since the flag can change during the waits between
                    // cards.
                    if(player.isPlayerActive)
                    {
                        Image cardView = player.playerView.Value.cards[i];
                        yield return DistributeCard(cardView, config.value.Card, cardSpawnPos, time, false);
                    }
                }
            }
        }

        private static IEnumerator DistributeCard(Image cardView, GameObject cardPrefab, Transform cardSpawnPosition, float time, bool setSprite = true)
        {
            // The copy is parented to the spawn transform with local placement and tweens to the
            // target's world position. On completion it enables the target image, copies its
            // sprite only when setSprite is true, and destroys itself; waiting the same time makes
            // the cards land one after another.
            GameObject card = Object.Instantiate(cardPrefab, cardSpawnPosition, false);
            card.transform.DOMove(cardView.transform.position, time).OnComplete(() =>
            {
                cardView.enabled = true;

                if(setSprite)
                {
                    cardView.sprite = card.GetComponent<Image>().sprite;
                }

                Destroy(card);
            });
            yield return new WaitForSeconds(time);
        }

        public void OnAnyGameOver(PokerEntity entity)
        {
            StopAllCoroutines();
        }

        public void OnAnyGameState(PokerEntity entity, string value)
        {
            // Only the exact state string "Running" triggers the reveal.
            if(value != "Running") return;
            StartCoroutine(OnRunningState());
        }

        private IEnumerator OnRunningState()
        {
            yield return new WaitForSeconds(.8f);

            StopCoroutine("DistributeCard");
            StopCoroutine("StartDistributeCard");
            if(distributeRoutine != null)
            {
                StopCoroutine(distributeRoutine);
                distributeRoutine = null;
            }

            // Uses a fresh snapshot of the group and skips entities flagged PlayerPack; only the
            // local player's cards are shown, and the others stay reset.
            foreach(PokerEntity player in playersGroup.GetEntities().Where(x => !x.isPlayerPack))
            {
                player.playerView.Value.ResetCards();

                if(player.isPlayerSelf)
                {
                    player.playerView.Value.ShowCards(player.playerCards.value);
                }
            }
        }
    }
}
