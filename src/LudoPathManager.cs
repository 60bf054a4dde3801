/*
 * Animates Ludo token views along the board and keeps tokens that share a square spread out and
 * scaled down. Move works from a token's current and previous positions, which are relative to its
 * own start. CalculateGlobalPosition maps them onto the 52-square shared track, or they index a
 * per-slot home column past 51. Each route becomes a list of world points, and MoveSteps plays it
 * as one DOTween sequence. When the sequence completes, DoMergeTokens re-spreads the tokens at
 * both the old and new squares, then TokenSortManager rearranges tokens. KillToken resets a
 * captured token to position 0 and sends it through Move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class LudoPathManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can only use it after this component has awakened.
    /// </summary>
    public static LudoPathManager Instance;

    /// <summary>
    /// Shared track of 52 squares. Index i is global square i + 1, which is why GetReversePath
    /// reads globalPosition - 1.
    /// </summary>
    public List<Transform> commonPath;
    /// <summary>
    /// Home-column squares for view slot 0. Move indexes it with position - 51, and the other three
    /// lists are used the same way for slots 1 to 3.
    /// </summary>
    public List<Transform> playerPath0;
    public List<Transform> playerPath1;
    public List<Transform> playerPath2;
    public List<Transform> playerPath3;
    /// <summary>
    /// Parent whose child TokenViews are searched when finding tokens that share a square.
    /// </summary>
    public Transform tokenViews;
    /// <summary>
    /// Full token scale. Merged tokens get this divided by the number of tokens on the square.
    /// </summary>
    private float _defaultScale = 0.8f;

    private void Awake()
    {
        Instance = this;
        if (GameTypeSelectionDialog.Instance.gameType == "classic")
            _defaultScale = 1;
    }


    private const float NormalStepTime = 0.18f;
    private const float KillStepTime = 0.05f;

    /// <summary>
    /// Picks one of five routes. A token that stops at stepPosition and is then killed back, a kill
    /// back to start, entry onto square 1, a move into the home column, or a plain move along the
    /// track. Each route ends in DoMergeTokens and a token re-sort. Passing false for moveAnimation
    /// jumps straight to the route's last point.
    /// </summary>
    public void Move(TokenView tokenView, int slot, Ludo.Token token, bool moveAnimation = true)
    {
        tokenView.ResetScale();
        var position = token.position;
        var prevPosition = token.prevPosition;
        var prevGlobalPosition = CalculateGlobalPosition(prevPosition, slot);
        var newGlobalPosition = CalculateGlobalPosition(position, slot);

        if (GameTypeSelectionDialog.Instance.gameType != "classic")
        {
            // For slot 0 at position 0, the start is taken as 0 rather than 52. GetMovePath then
            // walks forward from commonPath[0] without taking its wrap-around branch.
            prevGlobalPosition = (prevPosition == 0) && slot == 0 ? 0 : CalculateGlobalPosition(prevPosition, slot);
        }

        // A positive stepPosition means the token first walks forward to that square and is then
        // sent back. The second, reverse walk only starts in the first walk's completion callback.
        if (token.stepPosition > 0)
        {
            newGlobalPosition = CalculateGlobalPosition(token.stepPosition, slot);
            // The kill sound waits one step longer than delayCount steps. For example, delayCount
            // 2 gives 3 × 0.18 = 0.54 s.
            AudioService.Singleton.PlayDelay(SoundType.TokenKill, ((token.delayCount + 1) * NormalStepTime), 0);

            var path = GetMovePath(commonPath, prevGlobalPosition, newGlobalPosition);
            MoveSteps(tokenView, path, _ =>
            {
                // Walks square by square from stepPosition back to relative square 1. The token's
                // out-of-play spot is appended after that.
                var path = GetReversePath(token.stepPosition, slot);
                if (token.playerId != null)
                {
                    if (GameTypeSelectionDialog.Instance.gameType == "classic")
                    {
                        // Classic mode returns the token to its own starting spot. Other modes
                        // send it to the owner's KillTokenPosition entry for this token id.
                        path.Add(tokenView.GetInitialPosition());
                    }
                    else
                    {
                        var player = Contexts.sharedInstance.ludo.GetEntityWithPlayerId(token.playerId);
                        path.Add(player.ludoPlayerView.value.KillTokenPosition[token.id].transform.position);
                    }

                }
                MoveSteps(tokenView, path, _ =>
                {
                    DoMergeTokens(tokenView);
                    TokenSortManager.Instance.RearrangeTokens();

                }, position, KillStepTime, NormalStepTime, true, moveAnimation);
            }, position, NormalStepTime, 0, false, moveAnimation);
            return;
        }

        // Position 0 means the token was captured, so it retraces from prevPosition to square 1
        // and then to its out-of-play spot. Reverse steps use the faster KillStepTime and skip the
        // per-step scale pulses and move sounds.
        if (position == 0)
        {
            AudioService.Singleton.PlayDelay(SoundType.TokenKill, ((token.delayCount + 1) * NormalStepTime), 0);
            //reverse move
            List<Vector3> path = GetReversePath(prevPosition, slot);

            if (token.playerId != null)
            {
                if (GameTypeSelectionDialog.Instance.gameType == "classic")
                {
                    path.Add(tokenView.GetInitialPosition());
                }
                else
                {
                    var player = Contexts.sharedInstance.ludo.GetEntityWithPlayerId(token.playerId);
                    path.Add(player.ludoPlayerView.value.KillTokenPosition[token.id].transform.position);
                }

            }

            MoveSteps(tokenView, path, _ =>
                {
                    DoMergeTokens(tokenView);
                    TokenSortManager.Instance.RearrangeTokens();
                },
                position,
                KillStepTime,
                Mathf.Clamp((token.delayCount - 1), 0, token.delayCount) * NormalStepTime,
                true,
                moveAnimation);
        }
        else if (position == 1)
        {
            // Entering the board is a single 0.1 s tween to the start square, with no per-step
            // sounds.
            MoveSteps(
                tokenView,
                commonPath[newGlobalPosition - 1].position,
                _ =>
                {
                    DoMergeTokens(tokenView);
                    TokenSortManager.Instance.RearrangeTokens();
                });
        }
        else if (position > 51)
        {
            var playerPath = new List<Transform>();
            // Only slots 0 to 3 select a home column.
            switch (slot)
            {
                case 0:
                    playerPath = playerPath0;
                    break;
                case 1:
                    playerPath = playerPath1;
                    break;
                case 2:
                    playerPath = playerPath2;
                    break;
                case 3:
                    playerPath = playerPath3;
                    break;
            }

            var path = new List<Vector3>();
            // When the token crosses into the home column, it finishes the shared track up to its
            // relative square 51 and then enters the column. For example, slot 1 moving 48 → 54:
            // common indices 9, 10 and 11 (relative squares 49 to 51), then column indices 0, 1
            // and 2, six steps in total.
            if (prevPosition < 52)
            {
                path.AddRange(GetMovePath(commonPath, prevGlobalPosition, CalculateGlobalPosition(51, slot)));
                path.AddRange(GetMovePath(playerPath, 0, position - 51));
            }
            else
            {
                path.AddRange(GetMovePath(playerPath, prevPosition - 51, position - 51));
            }

            MoveSteps(tokenView, path, _ =>
            {
                DoMergeTokens(tokenView);
                TokenSortManager.Instance.RearrangeTokens();
            }, position, NormalStepTime, 0, false, moveAnimation);
        }
        else
        {
            var path = GetMovePath(commonPath, prevGlobalPosition, newGlobalPosition);
            MoveSteps(tokenView, path, _ =>
            {
                DoMergeTokens(tokenView);

                TokenSortManager.Instance.RearrangeTokens();
            }, position, NormalStepTime, 0, false, moveAnimation);
        }
    }

    /// <summary>
    /// Runs after every move. It re-lays-out the tokens left at the square this token came from,
    /// then stacks this token with any others at its new square. A distance under 0.1 world units
    /// counts as the same square.
    /// </summary>
    private void DoMergeTokens(TokenView tokenView)
    {
        tokenView.MoveEnd();
        tokenView.ResetScale();

        // Merge other tokens if there were any
        var prevMergedPosition = tokenView.mergedAtPosition;
        // Vector3.zero marks a token that is not part of a stacked group.
        if (prevMergedPosition != Vector3.zero)
        {
            tokenView.mergedAtPosition = Vector3.zero;
            // Calculate new place for tokens with prev merged position
            var tokensAsSamePlace =
                tokenViews.GetComponentsInChildren<TokenView>()
                    .Where(
                        view =>
                            view.mergedAtPosition != Vector3.zero && view.IsPlaying() &&
                            Vector3.Distance(view.mergedAtPosition, prevMergedPosition) < 0.1f)
                    .ToList();
            // With only one token left behind, that token needs no stacking and returns to full
            // scale at the old spot.
            if (tokensAsSamePlace.Count <= 1)
            {
                // No need to move just reset merging variable
                tokensAsSamePlace.ForEach(view =>
                {
                    view.mergedAtPosition = Vector3.zero;
                    view.ResetScale(prevMergedPosition);
                });
            }
            else
            {
                ApplyMerge(tokensAsSamePlace, prevMergedPosition);
            }
        }

        // Calculate new place for tokens with current position
        var originalPosition = tokenView.transform.position;
        // A token counts as here if its transform is near the spot or it is already stacked there.
        // Distinct keeps any view from being counted twice.
        var tokensAtPosition = tokenViews.GetComponentsInChildren<TokenView>()
            .Where(
                view =>
                    view.IsPlaying() &&
                    (Vector3.Distance(view.transform.position, originalPosition) < 0.1f ||
                     Vector3.Distance(view.mergedAtPosition, originalPosition) < 0.1f))
            .Distinct()
            .ToList();
        if (tokensAtPosition.Count <= 1)
        {
            // No need to move as no collision occurred
            return;
        }

        ApplyMerge(tokensAtPosition, originalPosition);
    }

    /// <summary>
    /// Spreads the tokens across 0.4 world units centred on the square and shrinks each by the
    /// token count. For 2 tokens: spacing 0.2, x at originalPosition.x - 0.1 and + 0.1, scale 0.8 /
    /// 2 = 0.4. For 3 tokens the x offsets are about -0.133, 0 and +0.133.
    /// </summary>
    private void ApplyMerge(List<TokenView> tokensAsSamePlace, Vector3 originalPosition)
    {
        var tokenCount = tokensAsSamePlace.Count;
        var distance = 0.4f / tokenCount;
        var firstX = originalPosition.x - 0.2f + 0.2f / tokenCount;

        tokensAsSamePlace.ForEach(view =>
        {
            view.mergedAtPosition = originalPosition;

            var transform = view.transform;

            // The 0.01 s tweens make the layout change look immediate while still going through
            // DOTween.
            transform.DOMoveX(firstX, 0.01f);

            var scale = new Vector3(_defaultScale, _defaultScale, _defaultScale) / tokenCount;
            transform.DOScale(scale, 0.01f);
            // Stored on the view so its stacked scale can be restored later.
            view.mergedScale = scale;
            firstX += distance;
        });
        TokenSortManager.Instance.ResetTokesScaleForOutToken();
    }

    /// <summary>
    /// Returns the points for squares prevPosition + 1 through newPosition, as indices prevPosition
    /// to newPosition - 1. If prevPosition is greater, the path wraps past index 51 to 0. For
    /// example, 50 → 3 yields indices 50, 51, 0, 1 and 2. Equal positions give an empty list.
    /// </summary>
    private List<Vector3> GetMovePath(List<Transform> movePath, int prevPosition, int newPosition)
    {
        List<Vector3> path = new List<Vector3>();
        if (prevPosition > newPosition)
        {
            for (int i = prevPosition; i < 52; i++)
            {
                path.Add(movePath[i].position);
            }

            for (int i = 0; i < newPosition; i++)
            {
                path.Add(movePath[i].position);
            }
        }
        else
        {
            for (int i = prevPosition; i < newPosition; i++)
            {
                path.Add(movePath[i].position);
            }
        }

        return path;
    }

    /// <summary>
    /// Walks relative squares position down to 1, converting each to its shared-track point.
    /// Position 0 or below yields an empty list.
    /// </summary>
    private List<Vector3> GetReversePath(int position, int slot)
    {
        var path = new List<Vector3>();
        for (var i = position; i > 0; i--)
        {
            var globalPosition = CalculateGlobalPosition(i, slot);
            path.Add(commonPath[globalPosition - 1].position);
        }

        return path;
    }

    /// <summary>
    /// Single-point move used only for entering the board.
    /// </summary>
    private void MoveSteps(
        TokenView tokenView,
        Vector3 target,
        Action<Vector3> onComplete)
    {
        tokenView.transform.DOMove(target, 0.1f)
            .SetEase(Ease.Linear)
            .OnComplete(() => onComplete(target));
    }

    /// <summary>
    /// Builds one sequence: the start delay, then tokenView.MoveStart, then one tween per point,
    /// each lasting the time parameter. On forward moves, scale tweens are inserted at absolute
    /// times index × time within the sequence, and a sound callback follows each step. The final
    /// step plays the safe-square sound when position is safe. The sequence needs a non-empty path,
    /// because completion passes target.Last() to onComplete.
    /// </summary>
    private void MoveSteps(
        TokenView tokenView,
        List<Vector3> target,
        Action<Vector3> onComplete,
        int position,
        float time = NormalStepTime,
        float delay = 0,
        bool reverse = false,
        bool moveAnimation = true)
    {
        var sequence = DOTween.Sequence();
        sequence.SetDelay(delay);
        sequence.AppendCallback(() => tokenView.MoveStart());
        if (moveAnimation)
        {
            for (var index = 0; index < target.Count; index++)
            {
                var o = target[index];
                sequence.Append(tokenView.transform.DOMove(o, time));
                if (!reverse)
                {

                    sequence.Insert((index * time), tokenView.transform.DOScale(_defaultScale, time / 2));
                    sequence.Insert((index * time) + (time / 2), tokenView.transform.DOScale(_defaultScale, time / 2));

                    if (index == target.Count - 1 && IsSafePosition(position))
                    {
                        sequence.AppendCallback(() => { AudioService.Singleton.Play(SoundType.SafePositionLudo); });
                    }
                    else if (index <= target.Count - 1)
                    {
                        sequence.AppendCallback(() => { AudioService.Singleton.Play(SoundType.TokenMove); });
                    }
                }
            }
        }
        else
        {
            sequence.Append(tokenView.transform.DOMove(target.Last(), time));
        }

        sequence
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                onComplete(target.Last());
            });
    }

    /// <summary>
    /// Converts a slot-relative square to the shared track's 1-52 numbering. Each slot starts 13
    /// squares further on. Slot 2, position 45: (45 + 26) % 52 = 19. Slot 2, position 26: 52 % 52 =
    /// 0, which is returned as 52.
    /// </summary>
    private int CalculateGlobalPosition(int position, int slot)
    {
        var newPosition = ((position + (13 * slot)) % 52);
        return (newPosition == 0) ? 52 : newPosition;
    }

    private bool IsSafePosition(int position)
    {
        // Safe squares fall at relative positions ≡ 1 or 9 (mod 13), such as 1, 9, 14 and 22, plus
        // the winning position. Adding 13 × slot keeps the remainder, so the test holds on either
        // numbering.
        return position % 13 == 9 || position % 13 == 1 || position == Ludo.Token.WonPosition;
    }

    public void KillToken(int killTokenId, string killPlayerId, int delayCount)
    {
        var killPlayerEntity =
            Contexts.sharedInstance.ludo.GetEntityWithPlayerId(
                killPlayerId);
        // An unknown player id leaves everything unchanged.
        if (killPlayerEntity == null)
        {
            return;
        }

        var tokens = killPlayerEntity.tokens.Value;
        int viewIndex = killPlayerEntity.viewIndex.value;
        var killToken = tokens.Find(it => it.id == killTokenId);
        var playerTokenView = killPlayerEntity.ludoPlayerView.value.tokenViews[killToken.id];
        // Saving the old position first lets Move retrace the path back from it.
        killToken.prevPosition = killToken.position;
        killToken.position = 0;
        killToken.delayCount = delayCount;

        Move(playerTokenView, viewIndex, killToken, true);
    }
}
