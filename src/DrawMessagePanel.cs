/*
 * Pops up the draw message with a scale tween and hides it three seconds later; Instance is set in
 * Awake for global access.
 */
using DG.Tweening;
using UnityEngine;

public class DrawMessagePanel : MonoBehaviour
{
    public static DrawMessagePanel Instance;

    public GameObject Parent;
    private Ease ease = Ease.OutBack;

    private void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        Parent.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        Parent.SetActive(true);
        Parent.transform.DOScale(1f, 0.5f).SetEase(ease).From(0f);
        // Clears any pending Hide so that a repeated Show restarts the three seconds.
        CancelInvoke();
        Invoke("Hide", 3f);
    }

    public void Hide()
    {
        Parent.SetActive(false);
    }
}
