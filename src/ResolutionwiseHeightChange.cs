/*
 * Shrinks a RectTransform's height on screens wider than a reference aspect and keeps its width.
 * Example: reference 0.5625, height 200 and aspect 0.75 give 150. Narrower screens give more than
 * 200 and leave the height unchanged.
 */
using UnityEngine;

public class ResolutionwiseHeightChange : MonoBehaviour
{
    private RectTransform _rect;
    public float defaultAspectRation;
    public float defaultHeight;

    void Start()
    {
        _rect = GetComponent<RectTransform>();
        setHeight();
    }

    private void OnEnable()
    {
        if (_rect!=null)
        {
            setHeight();
        }
    }

    void setHeight()
    {
        var currentAspectRatio = Camera.main.aspect; // your current aspect ratio
        var height = defaultAspectRation * defaultHeight / currentAspectRatio;
        if (height<defaultHeight)
        {
            _rect.sizeDelta = new Vector2(_rect.sizeDelta.x, height);
        }
    }
}
