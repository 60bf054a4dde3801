/*
 * Drives one seat's panel at a rummy table, showing name, chips, points, last action and a turn
 * countdown bar. Start registers the view on two new context entities for game-wide reset and
 * game-over events, and Link attaches it to one player entity for that player's events. The
 * countdown is a DOTween fill tween plus, for the local player only, a coroutine that plays alert
 * sounds during the second half of the turn. StopProgress stops both, and Reset, game over and
 * game reset all go through it.
 */
using DG.Tweening;
using Entitas;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class RummyPlayerView : MonoBehaviour, IRummyAnyResetGameListener, IRummyAnyGameOverListener, IRummyPlayerLastActionListener, IRummyPlayerPackListener, IPlayerPointsListener, IDeclaredListener
    {
        [SerializeField]
        public TextMeshProUGUI userName;
        [SerializeField]
        public TextMeshProUGUI playerLastAction;
        [SerializeField]
        public TextMeshProUGUI playerChips;
        [SerializeField]
        public TextMeshProUGUI playerPoints;
        [SerializeField]
        private GameObject playerOverlay;
        [SerializeField]
        private Image progress;
        public GameObject crownImage , winningParticles , dealerSymbol;
        private CanvasGroup canvasGroup;
        private RummyEntity _restListener;
        private RummyEntity _gameOverListener;
        private string id;
        private Coroutine timerAlertCoroutine;
        private bool isSelf;

        /// <summary>
        /// Caches the CanvasGroup before Start so that SetViewActive and SetPlayer work even if
        /// they are called first.
        /// </summary>
        private void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
        }

        private void Start()
        {
            canvasGroup = GetComponent<CanvasGroup>();
            RummyContext rummyContext = Contexts.sharedInstance.rummy;
            // Each listener sits on its own new entity, and OnDestroy uses these references to
            // unregister.
            _restListener = rummyContext.CreateEntity();
            _restListener.AddRummyAnyResetGameListener(this);
            _gameOverListener = rummyContext.CreateEntity();
            _gameOverListener.AddRummyAnyGameOverListener(this);
        }

        public void SetViewActive(bool isActive)
        {
            // Dims to 40% opacity and keeps the seat visible, unlike SetPlayer, which hides it at
            // alpha 0.
            canvasGroup.alpha = isActive ? 1f : 0.4f;
        }

        public void SetPlayerChips(double chips)
        {
            var wholeAmount = (float)chips;
            // The sprite tag places sprite index 0 of the text's sprite asset before the amount.
            playerChips.text = $"<sprite=0> {wholeAmount}";
        }
        
        internal void SetPlayer(bool isActive)
        {
            // Deactivating first clears the timer and crown, so an emptied seat shows no running
            // countdown.
            if(!isActive)
            {
                Reset();
            }
            canvasGroup.alpha = isActive ? 1 : 0;
            playerOverlay.SetActive(!isActive);
        }

        public void StartProgress()
        {
            float turnTime = Contexts.sharedInstance.rummy.roomEntity.turnTime.value;
            // Finishes any fill tween still running so that the old and new tweens do not both
            // drive fillAmount.
            progress.DOComplete();    
            progress.fillAmount = 1;
            progress.gameObject.SetActive(true);
            
            // A linear ease drains the bar at a constant rate, reaching 0 exactly at turnTime
            // seconds.
            progress.DOFillAmount(0f, turnTime).SetEase(Ease.Linear);
            if (isSelf)
            {
                // Stopping the previous alert keeps back-to-back turns from stacking beeps.
                if (timerAlertCoroutine != null)
                    StopCoroutine(timerAlertCoroutine);
                timerAlertCoroutine = StartCoroutine(StartTimerAlert(turnTime));
            }
        }
        
        public void StopProgress()
        {
            progress.DOComplete();
            progress.gameObject.SetActive(false);
            progress.fillAmount = 1;

            if(timerAlertCoroutine != null)
                StopCoroutine(timerAlertCoroutine);
        }

        private IEnumerator StartTimerAlert(float turnTime)
        {
            // With a 30 second turn, this waits 15 seconds, then the loop runs for i from 0 to 14,
            // which gives 15 beeps one second apart.
            yield return new WaitForSeconds(turnTime/2);
            for (var i = 0; i < turnTime/2; i++)
            {
                AudioService.Singleton.Play(SoundType.TimerAlert);
                yield return new WaitForSeconds(1);
            }
        }

        public void Reset()
        {
            StopProgress();
            crownImage.SetActive(false);
        }

        public void Link(IEntity entity)
        {
            // The cast throws if the entity is not a RummyEntity. isSelf is cached here, so Link
            // must run before StartProgress for the alerts to play.
            var rummyEntity = (RummyEntity)entity;
            isSelf = rummyEntity.isPlayerSelf;
            id = rummyEntity.playerId.Value;
            rummyEntity.AddRummyPlayerLastActionListener(this);
            rummyEntity.AddRummyPlayerPackListener(this);
            rummyEntity.AddPlayerPointsListener(this);
            rummyEntity.AddDeclaredListener(this);
        }

        public void OnPlayerLastAction(RummyEntity entity, string value)
        {
            playerLastAction.text = value;
        }

        public void SetPlayerName(string playerName)
        {
            userName.SetText(playerName);
        }

        public void OnPlayerPack(RummyEntity entity)
        {
            AudioService.Singleton.Play(SoundType.PlayerPack);
            // Only the local player's card action panel is reset when someone packs.
            if (entity.isPlayerSelf)
            {
                CardActionsManager.Instance.ResetPanel();
            }
        }

        public void OnAnyGameOver(RummyEntity entity)
        {
            StopProgress();            
        }
        
        public void OnAnyResetGame(RummyEntity entity)
        {
            Reset();
        }

        public string GetId()
        {
            return id;
        }

        private void OnDestroy() {
            // The has-checks skip removal when the listener component is already absent.
            if (_restListener != null && _restListener.hasRummyAnyResetGameListener) {
                _restListener?.RemoveRummyAnyResetGameListener(this);
            }
            if (_gameOverListener != null && _gameOverListener.hasRummyAnyGameOverListener) {
                _gameOverListener?.RemoveRummyAnyGameOverListener(this);
            }	
        }

        public void OnPlayerPoints(RummyEntity entity, int value)
        {
            // Only the local player's seat shows points, and other seats keep their existing text.
            if (entity.isPlayerSelf)
            {
                playerPoints.text = $"Points: {value}";
            }
        }

        public void OnDeclared(RummyEntity entity)
        {
            if (entity.isPlayerSelf)
            {
                CardActionsManager.Instance.UpdateUI();
            }
        }
    }
}
