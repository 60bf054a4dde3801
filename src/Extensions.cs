using UnityEngine;
using UnityEngine.UI;

public static class Extensions
{
    /// <summary>
    /// Status colours of transaction and withdrawal rows: accepted green, pending yellow, rejected
    /// red.
    /// </summary>
    public static void TextColorAccept(this Text text)
    {
        text.color = Color.green;
    }

    public static void TextColorPending(this Text text)
    {
        text.color = Color.yellow;
    }

    public static void TextColorReject(this Text text)
    {
        text.color = Color.red;
    }

    /// <summary>
    /// Destroys every child of the transform. Destroy is deferred to the end of the frame, so the
    /// children are still counted until then.
    /// </summary>
    public static void Clear(this Transform transform)
    {
        for (var i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// True when the two rects overlap in world space; touching edges count as overlapping.
    /// </summary>
    public static bool RectOverlaps(this RectTransform rectTransform, RectTransform other)
    {
        var a = new Vector3[4];
        var b = new Vector3[4];
        rectTransform.GetWorldCorners(a);
        other.GetWorldCorners(b);

        // Corner 0 is bottom-left and corner 2 is top-right.
        return a[0].x <= b[2].x && b[0].x <= a[2].x && a[0].y <= b[2].y && b[0].y <= a[2].y;
    }
}
