/*
 * Reduces a vertical layout's spacing in proportion to how much wider the screen is than the
 * design aspect ratio, and leaves it untouched on narrower screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResolutionwiseVerticalLayoutChange : MonoBehaviour
{
    private VerticalLayoutGroup _verticalLayout;
    public float defaultAspectRation;
    public float defaultSpacing;
    void Start()
    {
        _verticalLayout = GetComponent<VerticalLayoutGroup>();
        setSpacing();
    }

    private void OnEnable()
    {
        if (_verticalLayout != null)
        {
            setSpacing();
        }
    }

    void setSpacing()
    {
        var currentAspectRatio = Camera.main.aspect;
        // Example: design 0.5, spacing 20 and camera aspect 0.625 give 16, which is applied.
        // Unlike the scale component, there is no lower clamp.
        var newSpacing = defaultAspectRation * defaultSpacing / currentAspectRatio;
        if (newSpacing <= defaultSpacing)
        {
            _verticalLayout.spacing = newSpacing;
        }
    }
}
