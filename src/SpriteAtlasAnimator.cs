/*
 * Plays frame-by-frame token animations. The frames come from a sprite atlas chosen by character
 * name, token colour and token state. SetData, SetCharacter and SetColor must be called before any
 * Play method, because each state change looks the atlas up through them. A state change stops the
 * previous animation and resets the parent's scale. Hint adds an endless scale pulse, and Win
 * falls back to Idle when it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SpriteAtlasAnimator : MonoBehaviour
{
    private Sprite[] _sprites;

    [HideInInspector]
    public LudoCharacterData data;
    [HideInInspector]
    public string characterName;
    [HideInInspector]
    public Ludo.Data.Color color;
    private UnityEngine.UI.Image _image;
    public float interval = 0.07f;

    private float _defaultScale = 0.8f;
    private void Awake()
    {
        _image = GetComponent<UnityEngine.UI.Image>();

        if (GameTypeSelectionDialog.Instance.gameType == "classic")
            _defaultScale = 1;
    }

    /// <summary>
    /// ContextMenu lets each state be triggered from the component's Inspector menu.
    /// </summary>
    [ContextMenu("Idle")]
    public void PlayIdle()
    {
        ChangeAnimationState(Ludo.Data.TokenState.Idle, false);
    }

    [ContextMenu("Hint")]
    public void PlayHint()
    {
        ChangeAnimationState(Ludo.Data.TokenState.Hint, false);
    }

    [ContextMenu("Move")]
    public void PlayMove()
    {
        ChangeAnimationState(Ludo.Data.TokenState.Move, false);
    }

    [ContextMenu("Win")]
    public void PlayWin()
    {
        ChangeAnimationState(
            Ludo.Data.TokenState.Win,
            false,
            () => ChangeAnimationState(Ludo.Data.TokenState.Idle, false));
    }

    [ContextMenu("Cut")]
    public void PlayCut()
    {
        ChangeAnimationState(Ludo.Data.TokenState.Cut, false);
    }

    private void ChangeAnimationState(Ludo.Data.TokenState state, bool loop = false, Action onFinish = null)
    {
        // Killing tweens and resetting scale stops a previous Hint pulse from carrying into the
        // next state.
        _image.transform.parent.DOKill();
        _image.transform.parent.localScale = new Vector3(_defaultScale, _defaultScale, _defaultScale);

        if (state == Ludo.Data.TokenState.Hint)
        {
            // Scales between the default and 1.1 every 0.6 s, back and forth, until the next state
            // change.
            _image.transform.parent.DOScale(1.1f, 0.6f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }

        var spriteAtlas = data.characters.Find(x => x.characterName == characterName).tokens
            .Find(x => x.color == color).animationStates.Find(x => x.tokenState == state).spriteAtlas;
        _sprites = new Sprite[spriteAtlas.spriteCount];
        spriteAtlas.GetSprites(_sprites);
        // Frames play in ordinal name order, so "f10" comes before "f2".
        Array.Sort(_sprites, (a, b) =>
            string.Compare(a.name, b.name, StringComparison.Ordinal));

        // Only one animation coroutine runs at a time.
        StopAllCoroutines();
        StartCoroutine(Animate(loop, onFinish));
    }

    private IEnumerator Animate(bool loop, Action onFinish = null)
    {
        do
        {
            foreach (var sprite in _sprites)
            {
                _image.sprite = sprite;
                _image.preserveAspect = true;
                // Each frame lasts the interval plus one more rendered frame.
                yield return new WaitForSeconds(interval);
                yield return null;
            }
        } while (loop);

        onFinish?.Invoke();
    }

    public void SetColor(Ludo.Data.Color tokenColor)
    {
        color = tokenColor;
    }

    public void SetData(LudoCharacterData characterData)
    {
        data = characterData;
    }

    public void SetCharacter(string characterName)
    {
        this.characterName = characterName;
    }
}
