/*
 * Each enable scales the dialog panel, or this transform if none is assigned, from zero to full
 * size.
 */
using DG.Tweening;
using UnityEngine;

public class PopupAnimation : MonoBehaviour
{
    public float duration = .4f;
    public Ease ease = Ease.OutBack;
    public GameConstants gameConstants;
    public Transform dialogPanel;
    private void Awake()
    {
        if (dialogPanel == null)
        {
            dialogPanel = transform;
        }
    }

    private void OnEnable()
    {
        // When a GameConstants asset is set, it overrides the inspector duration and ease on every
        // enable.
        if (gameConstants)
        {
            duration = gameConstants.popupDuration;
            ease = gameConstants.popupEase;            
        }
        dialogPanel.DOScale(1f, duration).SetEase(ease).From(0f);
    }
}
