/*
 * Collapses and expands a panel's height with a half-second tween, flipping an arrow to match.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ExpandView : MonoBehaviour
{
    [SerializeField] private RectTransform view;
    [SerializeField] private Button button;
    [SerializeField] private Transform arrow;
    private bool isExpanded = true;
    private float height;

    private void Start()
    {
        // The height at start is taken as the expanded height, and the view begins expanded.
        height = view.sizeDelta.y;
    }

    public void OnToggle()
    {
        // The button stays disabled and the state flag flips only when the tween completes, so
        // toggles cannot overlap.
        button.interactable = false;
        var size = view.sizeDelta;
        view.DOSizeDelta(isExpanded ? new Vector2(size.x, 0) : new Vector2(size.x, height), 0.5f).OnComplete(() =>
        {
            button.interactable = true;
            isExpanded = !isExpanded;
            arrow.localScale = new Vector3(1, isExpanded ? 1 : -1, 1);
        });
    }
}
