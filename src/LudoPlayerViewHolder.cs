/*
 * Drives one player's seat on the Ludo table. It shows the name, picture, chips, dice highlight,
 * turn countdown, token views, a Spine character, a score popup and cricket-style run and wicket
 * counters. Start caches components and registers for any-reset and game-over events, and Link
 * later binds the seat to its player's entity. SetColor and SetCharacterName must run before
 * SetPlayer, which passes them to every token animator. Start must also have run before SetPlayer
 * or StartProgress, which use components cached there.
 */
using DG.Tweening;
using Entitas;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Color = Ludo.Data.Color;

public class LudoPlayerViewHolder : MonoBehaviour, ILudoAnyResetGameListener,
    ILudoAnyGameOverListener, ILudoPlayerProfilePicListener, ILudoPlayerNameListener
{
    public TextMeshProUGUI userName;
    public TextMeshProUGUI playerChips;
    public GameObject playerOverlay;
    public TextMeshProUGUI textTimer;
    public DiceView diceView;
    public TimeoutIndicatorView timeoutIndicatorView;
    public GameObject turnHighlightIndicator;
    public List<TokenView> tokenViews;
    public NetworkRawImage profilePicImage;
    public GameObject messagePopup;
    public GameObject playerLeftIndicator;
    public SkeletonAnimation skeletonAnimation;
    public List<AnimationReferenceAsset> animationReferenceAssets;
    public TextMeshProUGUI userSlotWicket;
    public TextMeshProUGUI userSlotRun;
    public TextMeshProUGUI userWickets;
    public TextMeshProUGUI userPlayerRemaining;
    public Animator scoreStatusAnimator;

    /// <summary>
    /// Set through SetColor and SetCharacterName, then passed to every token's animator in
    /// SetPlayer.
    /// </summary>
    private Color _color;
    private string _characterName;
    private CanvasGroup canvasGroup;
    private string id;
    /// <summary>
    /// Holds the running countdown so a new turn or StopProgress can end it.
    /// </summary>
    private Coroutine timerAlertCoroutine;
    /// <summary>
    /// Cached hash of the dice Animator's Highlight bool.
    /// </summary>
    private static readonly int Highlight = Animator.StringToHash("Highlight");
    /// <summary>
    /// Set in Link. Only the local player's seat plays turn and timer sounds.
    /// </summary>
    private bool isSelf;
    private LudoContext _context;
    private Animator diceAnimator;
    /// <summary>
    /// Per-token spots a captured token is sent to outside classic mode, indexed by token id.
    /// </summary>
    public List<GameObject> KillTokenPosition;
    public GameObject handHighlightIndicator;
    private int myScore;
    private int wicket;

    private void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        _context = Contexts.sharedInstance.ludo;
        // Each listener sits on its own new entity, and is notified for reset and game over
        // whichever entity triggers them.
        _context.CreateEntity().AddLudoAnyResetGameListener(this);
        _context.CreateEntity().AddLudoAnyGameOverListener(this);
        diceAnimator = diceView.GetComponent<Animator>();

        SetOfflineModeView();
        scoreStatusAnimator.gameObject.SetActive(false);
        turnHighlightIndicator.SetActive(false);
        handHighlightIndicator.SetActive(false);
    }

    /// <summary>
    /// Offline games run without a turn timer, so its text and indicator are hidden.
    /// </summary>
    private void SetOfflineModeView()
    {
        if (!GameData.Offline)
        {
            return;
        }

        textTimer.gameObject.SetActive(false);
        timeoutIndicatorView.gameObject.SetActive(false);
    }

    public void SetPlayerChips(double chips)
    {
        var tempchips = (float)chips;
        // The number follows sprite 0 of the text's sprite asset.
        playerChips.text = string.Format("<sprite=0> {0}", tempchips);
    }

    public void SetColor(Color color)
    {
        _color = color;
    }

    public void SetCharacterName(string characterName)
    {
        _characterName = characterName;
    }

    /// <summary>
    /// An inactive seat resets its tokens and stops its timer, then turns fully transparent with
    /// the overlay and player-left marker shown. Token animators are set up and restarted on idle
    /// in either case.
    /// </summary>
    internal void SetPlayer(bool isActive)
    {
        if (!isActive)
        {
            Reset();
        }

        canvasGroup.alpha = isActive ? 1 : 0;
        playerOverlay.SetActive(!isActive);
        timeoutIndicatorView.SetDefault();
        playerLeftIndicator.SetActive(!isActive);
        tokenViews.ForEach(
            x =>
            {
                x.canvasGroup.alpha = isActive ? 1 : 0;
                x.animator.SetData(_context.teenPattiRefs.value.ludoCharacterData);
                x.animator.SetColor(_color);
                x.animator.SetCharacter(_characterName);
                x.animator.PlayIdle();
            });

    }

    public void stopTurnHighlight()
    {
        diceAnimator.SetBool(Highlight, false);
    }

    /// <summary>
    /// Highlights the dice and, online, restarts the countdown from 15 seconds. The previous
    /// countdown is stopped first, so only one runs at a time.
    /// </summary>
    public void StartProgress()
    {
        diceAnimator.SetBool(Highlight, true);
        if (isSelf)
        {
            AudioService.Singleton.Play(SoundType.OwnTurn);
        }
        if (GameData.Offline)
        {
            return;
        }
        if (null != timerAlertCoroutine)
        {
            StopCoroutine(timerAlertCoroutine);
        }
        timerAlertCoroutine = StartCoroutine(StartTimerAlert(15));

    }

    public void StopProgress()
    {
        diceAnimator.SetBool(Highlight, false);
        if (GameData.Offline)
        {
            return;
        }
        if (null != timerAlertCoroutine)
        {
            StopCoroutine(timerAlertCoroutine);
        }
    }

    /// <summary>
    /// Shows whole seconds from turnTime down to 1, one per second. The text stays on 1 when the
    /// loop ends. The float comparisons are exact because the value only drops by 1 from 15. The
    /// local player hears BeQuick at 10 and TimerAlert at 6.
    /// </summary>
    private IEnumerator StartTimerAlert(float turnTime)
    {
        var timer = turnTime;
        while (timer > 0)
        {
            textTimer.text = $"{timer}";
            if (isSelf)
            {
                if (timer == 6)
                {
                    AudioService.Singleton.Play(SoundType.TimerAlert);
                }
                else if (timer == 10)
                {
                    AudioService.Singleton.Play(SoundType.BeQuick);
                }
            }
            yield return new WaitForSeconds(1);
            timer--;
        }
    }

    public void Reset()
    {
        tokenViews.ForEach(view => view.SetOriginalPosition());
        StopProgress();
    }

    /// <summary>
    /// The entity must be a LudoEntity. Values already on it are applied here, so the seat shows
    /// them without waiting for a change event.
    /// </summary>
    public void Link(IEntity entity)
    {
        var ludoEntity = (LudoEntity)entity;
        isSelf = ludoEntity.isPlayerSelf;
        id = ludoEntity.playerId.Value;
        ludoEntity.AddTimeoutsListener(timeoutIndicatorView);
        ludoEntity.AddLudoPlayerProfilePicListener(this);
        ludoEntity.AddLudoPlayerNameListener(this);
        if (ludoEntity.hasPlayerProfilePic)
        {
            OnPlayerProfilePic(ludoEntity, ludoEntity.playerProfilePic.Value);
        }

        if (ludoEntity.hasPlayerName)
        {
            OnPlayerName(ludoEntity, ludoEntity.playerName.value);
        }
    }

    public void OnPlayerProfilePic(LudoEntity entity, string Value)
    {
        profilePicImage.SetImageUrl(Value);
    }

    public void OnPlayerName(LudoEntity entity, string value)
    {
        SetPlayerName(value);
    }

    private void SetPlayerName(string playerName)
    {
        userName.SetText(playerName);
    }

    public void OnAnyGameOver(LudoEntity entity)
    {
        StopProgress();
    }

    public void OnAnyResetGame(LudoEntity entity)
    {
        Reset();
    }

    public string GetId()
    {
        return id;
    }

    public void SetAnimation(AnimationReferenceAsset animation, bool loop, float timeScale)
    {
        // Replaces whatever plays on track 0 and sets the new entry's speed.
        skeletonAnimation.state.SetAnimation(0, animation, loop).TimeScale = timeScale;
    }
    public void AddAnimation(AnimationReferenceAsset animation, bool loop)
    {
        // Queues the animation on track 0 after the current one, with no extra delay.
        skeletonAnimation.state.AddAnimation(0, animation, loop, 0).Complete += AnimationEntry_Complete;
    }
    public void StartPlayerScoreAnimation(string message)
    {
        scoreStatusAnimator.gameObject.SetActive(true);
        // Needs a child named "Text" with a TextMeshProUGUI component.
        scoreStatusAnimator.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = message;
        scoreStatusAnimator.SetTrigger("showAnim");
        // A newer message cancels the pending hide, so each shows its full 2.5 seconds.
        CancelInvoke("DisableScoreStatusObj");
        Invoke("DisableScoreStatusObj", 2.5f);
    }
    void DisableScoreStatusObj()
    {
        scoreStatusAnimator.gameObject.SetActive(false);
    }
    void AnimationEntry_Complete(Spine.TrackEntry trackentry)
    {

    }
    public void SetSlotScore(int slotScore, int wicket)
    {
        userSlotRun.text = slotScore.ToString();
        userSlotWicket.text = wicket.ToString();
        userWickets.text = wicket.ToString() + " WICKETS";
        // Remaining players are counted out of 10. For example, 3 wickets shows 7.
        userPlayerRemaining.text = (10 - wicket).ToString() ?? "";
    }
    public void SetTurnHighlight(bool value)
    {
        turnHighlightIndicator.SetActive(value);
    }
    public void SetHandHighlight(bool value, TokenView token = null)
    {
        // Classic games never show the hand pointer.
        if (GameData.GameType.Contains("classic"))
            return;
        
        handHighlightIndicator.SetActive(value);
        if (value)
        {
            // Parenting the hand to the token makes it follow the token. Hiding returns it to this
            // seat.
            if (token != null)
                handHighlightIndicator.transform.SetParent(token.transform);
        }
        else
        {
            handHighlightIndicator.transform.SetParent(transform);
        }

        // Zeroing the local position places the hand on its new parent's origin.
        handHighlightIndicator.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }
}
