/*
 * Plays the dice roll animation and reveals the rolled face once a number has arrived and at least
 * 0.4 seconds of rolling have passed, in whichever order those happen. RollDice starts a local
 * roll, locks the button and sends the RollDice command, and SetDiceNumber delivers the result.
 * CheckAnimationStop and SetDiceNumber share the _rollingDice, _hasDiceNumber and _rollingTimeout
 * flags to decide which of them calls StopDiceAnimation.
 */
using System.Collections;
using DG.Tweening;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

public class DiceView : MonoBehaviour
{
    public Animator diceAnimator;
    public Sprite[] dicePlaceholderSprites;
    public Image diceImage;
    public Image diceBackground;
    public Image goodDiceIndicator;
    public Image diceActiveIndicator;
    public GameObject diceObj;
    public GameObject arrowAnimator;

    private int _lastDiceNumber;
    private Button _button;
    private bool _rollingDice;
    private bool _hasDiceNumber;
    private bool _rollingTimeout;

    private static readonly int Rolling = Animator.StringToHash("Rolling");

    private void Start()
    {
        // RollDice and ButtonEnable use this button, so they rely on Start having run.
        _button = diceObj.GetComponent<Button>();
    }

    public void SetDiceNumber(int number)
    {
        _lastDiceNumber = number;
        // If no roll is running, as when a result comes without a local tap, the animation starts
        // here, and _hasDiceNumber is set true after it so the timer stops the roll at 0.4
        // seconds. If a roll is running and the timer has expired, the face shows at once;
        // otherwise the timer shows it.
        if (!_rollingDice)
        {
            StartDiceAnimation();
        }
        else if (_rollingTimeout)
        {
            StopDiceAnimation();
        }

        _hasDiceNumber = true;
    }

    private void StartDiceAnimation()
    {
        AudioService.Singleton.Play(SoundType.DiceRoll);
        _rollingDice = true;
        _hasDiceNumber = false;
        diceAnimator.SetBool(Rolling, _rollingDice);
        var sequence = DOTween.Sequence();
        sequence.Append(diceAnimator.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.3f));
        sequence.Append(diceAnimator.transform.DOScale(Vector3.one, 0.3f));
        sequence.SetEase(Ease.Linear);
        diceImage.gameObject.SetActive(false);
        StartCoroutine(CheckAnimationStop());
    }

    private IEnumerator CheckAnimationStop()
    {
        _rollingTimeout = false;
        yield return new WaitForSeconds(0.4f);
        _rollingTimeout = true;
        if (_hasDiceNumber)
        {
            StopDiceAnimation();
        }
    }

    private void StopDiceAnimation()
    {
        _rollingDice = false;
        diceAnimator.SetBool(Rolling, _rollingDice);
        diceImage.gameObject.SetActive(true);
        // Numbers 1 to 6 map to sprite indices 0 to 5.
        diceImage.sprite = dicePlaceholderSprites[_lastDiceNumber - 1];

        var sequence = DOTween.Sequence();
        sequence.Append(diceImage.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.5f));
        sequence.Append(diceImage.transform.DOScale(Vector3.one, 0.5f));
        sequence.SetEase(Ease.Linear);

        if (_lastDiceNumber != 6) return;
        AudioService.Singleton.Play(SoundType.DiceSix);
        goodDiceIndicator.gameObject.SetActive(true);
        var indicatorSequence = DOTween.Sequence();
        indicatorSequence.Append(goodDiceIndicator.DOFade(1, 0.2f).From(0));

        // The spin runs for 2 seconds from the start of the sequence, and the fade-out is placed
        // at 1.8 seconds, so the indicator disappears as the full turn ends.
        indicatorSequence.Insert(0,
            goodDiceIndicator.transform.DORotate(new Vector3(0, 0, -360), 2, RotateMode.LocalAxisAdd)
                .SetEase(Ease.Linear));

        indicatorSequence.Insert(1.8f, goodDiceIndicator.DOFade(0, 0.2f));
    }

    public void RollDice()
    {
        _button.interactable = false;
        StartDiceAnimation();

        var messageData = new SFSObject();
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.RollDice, messageData);
    }

    public void DiceEnable(bool isEnable)
    {
        diceObj.SetActive(isEnable);
    }

    public void ButtonEnable(bool isEnable)
    {
        _button.interactable = isEnable;
        arrowAnimator.SetActive(isEnable);
    }
}
