/*
 * Spins its transform by the set angle over duration with linear easing, and loops forever when
 * infinite is on. Start first kills earlier tweens, so rerunning it from the context menu does not
 * stack rotations.
 */
using UnityEngine;
using DG.Tweening;

public class TransformRotator : MonoBehaviour {
    public bool infinite = true;
    public float duration = 0.5f;
    public RotateMode rotateMode = RotateMode.FastBeyond360;
    public Vector3 angle = new Vector3(0,0, 360);
    private Transform _object;

    void Awake()
    {
        _object = GetComponent<Transform>();
    }

    [ContextMenu("Start")]
    private void Start () {
        _object.DOKill(false);
        var rotateTween = _object.DORotate(angle,duration,rotateMode);
        rotateTween.SetEase(Ease.Linear);
        if (infinite)
        {
            rotateTween.SetLoops(-1);
        }
    }

    private void OnDestroy()
    {
        _object.DOKill(false);
    }
}
