/*
 * Colors the timeout indicator images with configured colors: the first images up to the count get
 * the highlight color and the rest get the normal color, and SetDefault paints all of them normal.
 */
using System.Collections.Generic;
using Ludo;
using UnityEngine;
using UnityEngine.UI;

public class TimeoutIndicatorView : MonoBehaviour, ITimeoutsListener
{
    public List<Image> IndicatorImages;

    public void SetTimeouts(int timeouts)
    {
        var configs = Contexts.sharedInstance.ludo.configs.value;
        for (var i = 0; i < IndicatorImages.Count; i++)
        {
            // Example: 2 timeouts with 3 images highlights images 0 and 1. A count at or above the
            // image count highlights all of them, and zero or less highlights none.
            IndicatorImages[i].color = i < timeouts ? configs.timeoutIndicatorHighlight : configs.timeoutIndicatorNormal;
        }
    }

    public void OnTimeouts(LudoEntity entity, int Value)
    {
        SetTimeouts(Value);
    }

    public void SetDefault()
    {
        var configs = Contexts.sharedInstance.ludo.configs.value;
        IndicatorImages.ForEach(x => { x.color = configs.timeoutIndicatorNormal; });
    }
}
