/*
 * Drives one seat's on-screen player panel at a poker table, reacting to Entitas entity changes.
 * Link subscribes the panel to its player entity's last action, pack, cards, chips and pending bet
 * changes. Start creates two separate entities that listen for any game reset or game over, and
 * OnDestroy removes those two listeners. A DOTween fill bar counts down the room's turn time, and
 * for the local player a coroutine plays an alert sound through the second half of the turn. Reset
 * stops that timer, hides the crown and turns the cards face down.
 */
using Entitas;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

namespace Poker
{
    public class PlayerViewHolder : MonoBehaviour,
        IPokerPlayerPackListener, IPokerPlayerLastActionListener, IPokerAnyResetGameListener, IPokerAnyGameOverListener, IPokerPlayerCardsListener,
        IPokerPlayerChipsListener, IPendingBetListener
    {
        [SerializeField] public TextMeshProUGUI userName;
        [SerializeField] public TextMeshProUGUI playerLastAction;
        [SerializeField] public TextMeshProUGUI playerChips;
        [SerializeField] public TextMeshProUGUI txtPendingBet;
        [SerializeField] private GameObject playerOverlay;
        [SerializeField] private Image progress;
        [SerializeField] public List<Image> cards;
        public GameObject crownImage;
        public GameObject winningParticles;
        public GameObject glowEffect;
        public GameObject dealerSymbol;
        CanvasGroup canvasGroup;
        /// <summary>
        /// Separate entities created in Start only to carry the any-reset and any-game-over
        /// listeners.
        /// </summary>
        PokerEntity _restListener;
        PokerEntity _gameOverListener;
        private string id;
        private Coroutine timerAlertCoroutine;
        /// <summary>
        /// Captured in Link; only when it is true does StartProgress start the sound alert.
        /// </summary>
        private bool isSelf;

        private void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
        }


        void Start()
        {
            canvasGroup = GetComponent<CanvasGroup>();
            var context = Contexts.sharedInstance.poker;
            _restListener = context.CreateEntity();
            _restListener.AddPokerAnyResetGameListener(this);
            _gameOverListener = context.CreateEntity();
            _gameOverListener.AddPokerAnyGameOverListener(this);
        }

        public void SetViewActive(bool isActive)
        {
            // Dims an inactive seat to 40% opacity, where SetPlayer hides it fully.
            canvasGroup.alpha = isActive ? 1 : 0.4f;
        }

        internal void SetPlayer(bool isActive)
        {
            // An empty seat is cleared first, then made fully transparent and covered by the
            // overlay.
            if (!isActive)
            {
                Reset();
            }
            canvasGroup.alpha = isActive ? 1 : 0;
            playerOverlay.SetActive(!isActive);
        }

        public void StartProgress()
        {
            var turnTime = Contexts.sharedInstance.poker.roomEntity.turnTime.value;
            // Finishing any running fill tween first keeps an earlier tween from still driving the
            // bar; the fill then restarts at full and drains linearly to zero over turnTime
            // seconds.
            progress.DOComplete();
            progress.fillAmount = 1;
            progress.gameObject.SetActive(true);
            progress.DOFillAmount(0, turnTime).SetEase(Ease.Linear);
            if(isSelf) timerAlertCoroutine = StartCoroutine(StartTimerAlert(turnTime));
        }
        
        public void StopProgress()
        {
            progress.DOComplete();
            progress.gameObject.SetActive(false);
            progress.fillAmount = 1;
            if (timerAlertCoroutine != null) StopCoroutine(timerAlertCoroutine);
        }

        private IEnumerator StartTimerAlert(float turnTime)
        {
            // For a 20-second turn this waits 10 seconds, then plays the alert ten times one
            // second apart; with 15 seconds the test i < 7.5 gives eight plays.
            yield return new WaitForSeconds(turnTime/2);
            for (int i = 0; i < turnTime/2; i++)
            {
                AudioService.Singleton.Play(SoundType.TimerAlert);
                yield return new WaitForSeconds(1);
            }
        }

        public void Reset()
        {
            StopProgress();
            crownImage.SetActive(false);
            ResetCards();
        }

        public void ResetCards(bool showCards = false)
        {
            // Every slot gets the back sprite; showCards only decides whether the images are
            // drawn.
            var backCard = Contexts.sharedInstance.poker.pokerConfigs.value.backCard;
            cards.ForEach(card =>
            {
                card.enabled = showCards;
                card.sprite = backCard;
            });
        }

        public void Link(IEntity entity)
        {
            // The cast means only poker entities can be linked; isSelf and id are read once here.
            var pokerEntity = (PokerEntity) entity;
            isSelf = pokerEntity.isPlayerSelf;
            id = pokerEntity.playerId.Value;
            pokerEntity.AddPokerPlayerLastActionListener(this);
            pokerEntity.AddPokerPlayerPackListener(this);
            pokerEntity.AddPokerPlayerCardsListener(this);
            pokerEntity.AddPokerPlayerChipsListener(this);
            pokerEntity.AddPendingBetListener(this);
        }

        public void OnPlayerLastAction(PokerEntity entity, String value)
        {
            // localize a non-empty last action
            if (value != "") value = LocalizeFontManager.Instance.GetStringFor(value);
            playerLastAction.text = value;
        }

        public void SetPlayerName(string playerName)
        {
            userName.SetText(playerName);
        }

        public void OnPlayerPack(PokerEntity entity)
        {
            AudioService.Singleton.Play(SoundType.PlayerPack);
            cards.ForEach(x => x.enabled = false);        // hide cards
        }

        public void ShowCards(string stringCards, int hideAfterSeconds = 0)
        {
            var receivedCards = Contexts.sharedInstance.poker.cards.value.GetCards(stringCards);
            // An empty parse leaves the cards untouched; the loop indexes receivedCards by slot
            // count, so it needs at least as many parsed cards as image slots.
            if (receivedCards.Count <= 0) return;
            for (int i = 0; i < cards.Count; i++)
            {
                cards[i].enabled = true;
                cards[i].sprite = receivedCards[i].image;
            }

            // Zero keeps the faces shown; otherwise each slot flips back to the back sprite after
            // that many seconds and stays enabled.
            if (hideAfterSeconds == 0) return;
            DOTween.Sequence()
                .AppendInterval(hideAfterSeconds)
                .OnComplete(() =>
                {
                    foreach (var card in cards)
                    {
                        card.sprite = Contexts.sharedInstance.poker.pokerConfigs.value.backCard;
                    }
                });
        }

        public void OnAnyGameOver(PokerEntity entity)
        {
            // Game over only halts the turn timer; cards and crown stay until a reset.
            StopProgress();
        }

        public void OnAnyResetGame(PokerEntity entity)
        {
            Reset();
        }

        public string GetId()
        {
            return id;
        }

        private void OnDestroy()
        {
            // Each listener is removed only if its entity exists and still carries that listener
            // component.
            if (_restListener != null && _restListener.hasPokerAnyResetGameListener)
                _restListener?.RemovePokerAnyResetGameListener(this, true);
            if (_gameOverListener != null && _gameOverListener.hasPokerAnyGameOverListener)
                _gameOverListener?.RemovePokerAnyGameOverListener(this, true);
        }

        public void OnPlayerCards(PokerEntity entity, string value)
        {
            // Every seat first shows enabled card backs; only the local player's panel then
            // replaces them with the real faces.
            ResetCards(true);
            if (!entity.isPlayerSelf) return;
            ShowCards(entity.playerCards.value);
        }

        public void OnPlayerChips(PokerEntity entity, float value)
        {
            if (entity.isPlayerSelf)
            {
                // Only the local player's chip count is written, after sprite 0 and with group
                // separators.
                playerChips.text = $"<sprite=0> {value:N0}";
            }
        }

        public void OnPendingBet(PokerEntity entity, int value)
        {
            // N0 adds group separators, so 12500 shows as 12,500 in an English culture.
            txtPendingBet.text = $"{value:N0}";
        }
    }
}
