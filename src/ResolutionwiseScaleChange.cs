/*
 * Shrinks a UI element when the screen is wider than its design aspect ratio.
 */
using UnityEngine;

public class ResolutionwiseScaleChange : MonoBehaviour
{
    private RectTransform _rect;
    public float defaultAspectRation;
    public float defaultScale;
    void Start()
    {
        _rect = GetComponent<RectTransform>();
        setScale();
    }

    private void OnEnable()
    {
        if (_rect!=null)
        {
            setScale();
        }
    }

    void setScale()
    {
        var currentAspectRatio = Camera.main.aspect;
        // Example: design aspect 0.5, scale 1 and camera aspect 0.6 give 0.833, which is raised to
        // 0.85 and applied; at aspect 0.4 the result is 1.25, which is not below 1, so nothing
        // changes.
        var newScale = defaultAspectRation * defaultScale / currentAspectRatio;
        if (newScale < 0.85f)
            newScale = 0.85f;
        if (newScale < defaultScale)
        {
            _rect.localScale = new Vector2(newScale, newScale);
        }
    }
}
