/*
 * Drives one board token. SyncToken arms the token from a hint, and a tap or a 0.5-second delay
 * calls OnMoveToken. OnMoveToken sends MoveToken, copies positions from the hint data and, outside
 * classic games, scores the landing square before LudoPathManager moves the token. ValueChanged
 * stores the latest token in _token, which MoveStart, MoveEnd and IsPlaying read.
 */
using System.Collections;
using System.Linq;
using Ludo;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TokenView : MonoBehaviour
{
    /// <summary>
    /// Landing squares checked in OnMoveToken, each list giving its own points or flags. None of
    /// them holds 0, so a token sent home matches none.
    /// </summary>
    private int[] arrOf2Rum = new int[] {2, 15, 28, 41};
    private int[] arrOf4Rum = new int[] {10, 23, 36, 49, 55};
    private int[] arrOf6Rum = new int[] {6, 19, 32, 45, 52};
    private int[] arrOfNoBall = new int[] {3, 16, 29, 42 };
    private int[] arrOfLBW = new int[] {11, 24, 37, 50, 53};
    private int[] arrOfWicket = new int[] {7, 20, 33, 46};
    private int[] arrOfWideBall = new int[] {13, 26, 39};

    private Vector3 _initialPosition;
    /// <summary>
    /// Captured in Start and forced to one once the token is out, has a wicket or sits at position
    /// 0.
    /// </summary>
    private Vector3 _originalScale;
    public TextMeshProUGUI txtDebugPosition;
    public CanvasGroup canvasGroup;

    [HideInInspector] public SpriteAtlasAnimator animator;

    private Token _token;
    private Coroutine _moveDelayCoroutine;
    public Vector3 mergedAtPosition = Vector3.zero;
    public Vector3 mergedScale = Vector3.zero;

    private void Awake()
    {
        animator = GetComponentInChildren<SpriteAtlasAnimator>();
        canvasGroup = GetComponent<CanvasGroup>();
    }

    private void Start()
    {
        _originalScale = GetComponent<RectTransform>().localScale;
        _initialPosition = transform.position;
    }

    public void SyncToken(Token token, int slot, bool autoMove)
    {
        StartCoroutine(HintDelay(token));
        // The button is disabled and cleared first, so a token without a hint cannot be tapped and
        // a re-sync never stacks click handlers.
        var button = GetComponentInChildren<Button>();
        button.GetComponent<Image>().raycastTarget = false;
        button.interactable = false;
        button.onClick.RemoveAllListeners();
        if (token.hint)
        {
            if (token.wicket > 0 || token.position == 0 || token.isOut)
            {
                _originalScale = Vector3.one;
                mergedScale = Vector3.one;
                transform.localScale = _originalScale;
            }

            transform.localScale = _originalScale;
            AudioService.Singleton.Play(SoundType.TurnParticleSound);
            if (autoMove)
            {
                StartCoroutine(MoveDelay(token, slot));
            }
            else
            {
                button.interactable = true;
                button.GetComponent<Image>().raycastTarget = true;
                // The handler disables the button before moving, so a second tap cannot send a
                // second MoveToken.
                button.onClick.AddListener(() =>
                {
                    button.interactable = false;
                    button.GetComponent<Image>().raycastTarget = false;
                    button.onClick.RemoveAllListeners();
                    OnMoveToken(token, slot);
                });
            }
        }
        else
        {
            if (mergedAtPosition != Vector3.zero && mergedScale != Vector3.zero)
            {
                transform.localScale = mergedScale;
            }

            if (token.wicket > 0 || token.position == 0 || token.isOut)
            {
                _originalScale = Vector3.one;
                mergedScale = Vector3.one;
                transform.localScale = _originalScale;
            }
        }
    }

    private IEnumerator HintDelay(Token token)
    {
        // Idle plays at once only for a token that is neither hinted nor moving; the hint
        // animation waits 0.6 seconds.
        if (!token.hint && !token.move)
        {
            animator.PlayIdle();
        }
        yield return new WaitForSeconds(0.6f);
        if (token.hint)
        {
            animator.PlayHint();
        }
    }

    private IEnumerator MoveDelay(Token token, int slot)
    {
        yield return new WaitForSeconds(0.5f);
        OnMoveToken(token, slot);
    }

    private void OnMoveToken(Token token, int slot)
    {
        var messageData = new SFSObject();
        messageData.PutInt("token_number", token.id);
        // The command is sent before the hint check, so an unhinted call still sends it, but only
        // hinted tokens get the local update below.
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.MoveToken, messageData);

        if (!token.hint) return;

        var data = token.hintData;
        token.position = data.position;
        token.prevPosition = data.prevPosition;
        token.move = true;
        // Computed before any LBW reset, so it compares the hint's landing square with the
        // previous square.
        var distance = token.position - token.prevPosition;

        if(GameData.GameType.Contains("classic") == false)
        {
            bool isLbw = isLBW(token);
            bool isWide = arrOfWideBall.Contains(token.position);
            if(isLbw)
            {
                token.isLBWPosition = arrOfLBW.Contains(token.position);
                token.isLBW = true;
                token.stepPosition = token.position;
                token.isWide = false;
                token.lbwCount = token.lbwCount + 1;
                // An LBW sends the token home. Position 0 then matches none of the run
                // positions below, and the token is out as on a wicket square.
                token.position = 0;
            }
            
            // At most one outcome applies per move, and the first match wins. Example:
            // prevPosition 4 and position 10 add 4 points and one fourRun, while position 7 sets
            // delayCount to 7, sends the token to 0 and counts a wicket.
            if(arrOf2Rum.Contains(token.position))
            {
                token.point = token.point + 2;
                token.twoRun = token.twoRun + 1;
                token.is2Run = true;
            }
            else if(arrOf4Rum.Contains(token.position))
            {
                token.point = token.point + 4;
                token.is4Run = true;
                token.fourRun = token.fourRun + 1;
            }
            else if(arrOf6Rum.Contains(token.position))
            {
                token.point = token.point + 6;
                token.is6Run = true;
                token.sixRun = token.sixRun + 1;
            }
            else if(arrOfNoBall.Contains(token.position))
            {
                token.point = token.point + 1;
                token.isNoBall = true;
            }
            else if(isWide)
            {
                token.point = token.point + 1;
                token.isWide = true;
            }
            else if(isLbw || token.isOut || arrOfWicket.Contains(token.position))
            {
                token.delayCount = token.position;
                token.position = 0;
                token.move = true;
                token.wicket = token.wicket + 1;
                token.isOut = true;
            }
            else if(token.position == Token.WonPosition)
            {
                token.point = token.point + 20;
                token.isBonus = true;
            }
            else if(distance <= 0)
            {
                // A landing that is not ahead of the previous square counts a wicket and marks the
                // token out without changing its position.
                token.wicket = token.wicket + 1;
                token.isOut = true;
            }

            // These counters read the final position, so a token reset to 0 above counts toward
            // neither.
            if(arrOfNoBall.Contains(token.position))
            {   
                token.noBall = token.noBall + 1;
            }

            if(arrOfWideBall.Contains(token.position))
            {   
                token.wide = token.wide + 1;
            }
        }

        LudoPathManager.Instance.Move(this, slot, token);

        // A killTokenId of -1 means no capture. The distance passed comes from the hint data, so
        // an LBW reset does not affect it.
        if (data.killTokenId != -1)
        {
            LudoPathManager.Instance.KillToken(data.killTokenId, data.killPlayerId, data.position - data.prevPosition);
        }

        var group = Contexts.sharedInstance.ludo.GetGroup(
            LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.PlayerSelf, LudoMatcher.Tokens));
        // Hints are cleared only when exactly one local player entity with tokens exists, and
        // ReplaceTokens puts the changed list back on that entity.
        if (@group.count != 1) return;
        var entity = group.GetSingleEntity();
        var playerTokens = entity.tokens.Value;
        playerTokens.ForEach(t => { t.hint = false; });
        entity.ReplaceTokens(playerTokens);
    }

    public void ResetScale()
    {
        // A token that is not playing gets a merged scale of one, and the visible scale returns to
        // _originalScale either way.
        mergedScale = _originalScale;
        if (!IsPlaying())
        {
            mergedScale = Vector3.one;
        }

        transform.localScale = _originalScale;
    }

    public void ResetScale(Vector3 position)
    {
        // Unlike the overload above, this one also sets _originalScale to one for a token that is
        // not playing, so that token is drawn at scale one.
        transform.position = position;
        if (!IsPlaying())
        {
            _originalScale = Vector3.one;
            mergedScale = Vector3.one;
        }

        transform.localScale = _originalScale;
    }

    public void SetOriginalPosition()
    {
        transform.localScale = _originalScale;
        transform.position = _initialPosition;
    }

    public Vector3 GetInitialPosition()
    {
        return _initialPosition;
    }

    public void ValueChanged(Token token, int slot)
    {
        // A first token that is already off home is placed without animation, and later position
        // changes animate. A first token at 0 does not move.
        bool isNewToken = (_token == null && token.position != 0);
        if (isNewToken || (_token != null && _token.position != token.position))
        {
            // Any pending delayed move is dropped, so only the latest position is applied, 0.3
            // seconds after the last change.
            if (_moveDelayCoroutine != null) StopCoroutine(_moveDelayCoroutine);
            _moveDelayCoroutine = StartCoroutine(DelayMove(token, slot, !isNewToken));
        }

        _token = token;
    }

    private IEnumerator DelayMove(Token token, int slot, bool moveAnimation = true)
    {
        yield return new WaitForSeconds(0.3f);
        LudoPathManager.Instance.Move(this, slot, token, moveAnimation);
    }

    public void MoveStart()
    {
        // Landing on 0 from a non-zero square means the token was sent home, so the cut animation
        // plays instead of the move animation.
        if (_token.position == 0 && _token.prevPosition != 0)
        {
            animator.PlayCut();
        }
        else
        {
            animator.PlayMove();
        }
    }

    public void MoveEnd()
    {
        if (_token.position == Token.WonPosition)
        {
            AudioService.Singleton.Play(SoundType.TokenReachHome);
            animator.PlayWin();
            Singleton<ParticleManager>.Instance.PlayStar(transform.position);
        }
        else
        {
            animator.PlayIdle();
        }
    }

    public bool IsPlaying()
    {
        // A token counts as playing only on a square above 0, with no wickets and not out.
        return _token != null && _token.position > 0 && _token.wicket == 0 && _token.isOut == false;
    }

    public bool isLBW(Token token)
    {
        bool isLBW = false;
        // Only LBW squares can produce an LBW. lbwPossiblity is indexed by lbwCount and wraps past
        // its end, and an entry of "1" means yes.
        if(arrOfLBW.Contains(token.position))
        {
            int lookUp = 0;
            if(token.lbwCount < token.lbwPossiblity.Count())
            {
                lookUp = token.lbwCount;
            }
            else
            {
                lookUp = recursiveCount(token.lbwCount, token);
            }
            return token.lbwPossiblity[lookUp] == "1";
        }
        return isLBW;
    }

    
    /// <summary>
    /// Subtracts the list length until the index fits, which for non-negative counts equals
    /// lbwCount modulo the length. Example: 3 entries and lbwCount 7 go 7, 4, then 1.
    /// </summary>
    int recursiveCount(int _lbwCount, Token token)
    {
        int _lookUp = _lbwCount;
        if(_lookUp < token.lbwPossiblity.Count())
        {
            return _lookUp;
        }
        else
        {
            int count = _lookUp - token.lbwPossiblity.Count();
            return recursiveCount(count, token);
        }
    }
}
