/*
 * Registers as a ping-pong listener through a new network entity. On each lag value it recolours
 * the signal bars and may show an error toast. The entity passed to the callback is flagged for
 * destruction after use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NetworkStrengthIndicator : MonoBehaviour ,IAnyPingPongCommandListener
{
    public List<Image> strengthBars;
    public int veryPoorLag;
    public int poorLag;
    public int mediumLag;
    public int bestLag;

    public int showToastAtLag;
    
    public Color disableColor;
    
    private void Start()
    {
        var entity = Contexts.sharedInstance.network.CreateEntity();
        entity.AddAnyPingPongCommandListener(this);
    }

    public void OnAnyPingPongCommand(NetworkEntity entity, int value)
    {
        SetIndicator(value);
        entity.isDestroy = true;
    }

    private void SetIndicator(int lag)
    {
        // All bars reset first, then one to four bars light from red toward green, so at least
        // four bars are needed. Example: with veryPoorLag 300, poorLag 200 and mediumLag 100, a
        // lag of 150 lights three bars at 0.66.
        strengthBars.ForEach(x=>x.color = disableColor);

        if (lag > showToastAtLag)
        {
            Toast.Instance.ShowError("Very poor network!!");
        }
        if (lag > veryPoorLag)
        {
            strengthBars[0].color = Color.Lerp(Color.red, Color.green, 0f);
        }
        else if (lag > poorLag)
        {
            strengthBars.GetRange(0,2).ForEach(x=>x.color = Color.Lerp(Color.red, Color.green, 0.33f));
        }
        else if (lag > mediumLag)
        {
            strengthBars.GetRange(0,3).ForEach(x=>x.color = Color.Lerp(Color.red, Color.green, 0.66f));
        }
        else
        {
            strengthBars.GetRange(0,4).ForEach(x=>x.color = Color.Lerp(Color.red, Color.green, 1f));
        }
    }
}
