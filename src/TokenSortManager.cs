/*
 * Reorders the child token views so that tokens lower on the board draw over those above them,
 * scanning the rect from the top in horizontal bands. Only playing tokens are reordered; tokens
 * not playing just get their scale reset.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TokenSortManager : MonoBehaviour
{
    public static TokenSortManager Instance;

    private System.Collections.Generic.List<TokenView> _tokenViews;
    private RectTransform _rectTransform;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        _tokenViews = GetComponentsInChildren<TokenView>().ToList();
        _rectTransform = GetComponent<RectTransform>();
    }

    public void RearrangeTokens()
    {
        Rect rect = _rectTransform.rect;
        float yPos = rect.height / 2;
        // Example: a height of 300 gives 20-unit bands starting at 150, so 44 bands reach down to
        // -730. Each band's tokens take the next sibling indices, and later siblings render on
        // top.
        float spacing = rect.height / 15;
        int siblingIndex = 0;
        for (int i = 0; i < 44; i++)
        {
            float max = yPos;
            float min = yPos - spacing;
            _tokenViews.Where(view =>
            {
                var localPosition = view.transform.localPosition;
                // Both band edges are inclusive, so a token exactly on an edge is indexed twice
                // and keeps the later index.
                return localPosition.y >= min && localPosition.y <= max && view.IsPlaying();
            }).ToList().ForEach(view =>
            {
                view.transform.SetSiblingIndex(siblingIndex++);
            });
            yPos -= spacing;
        }
        ResetTokesScaleForOutToken();
    }

    public void ResetTokesScaleForOutToken()
    {
        _tokenViews.Where(x=>!x.IsPlaying()).ToList().ForEach(view =>
        {
            view.ResetScale();
        });
    }
}
