/*
 * Shows the Ludo countdown from each time update as minutes and seconds inside textFormat, and
 * shows zero or negative values as 00:00.
 */
using System;
using TMPro;
using UnityEngine;

public class TimeTextBinder : MonoBehaviour, ILudoAnyTimeListener
{
    [SerializeField] private string textFormat = "{0}";
    private TextMeshProUGUI _amountText;
    
    void Start()
    {
        _amountText = GetComponent<TextMeshProUGUI>();

        var ludoEntity = Contexts.sharedInstance.ludo.CreateEntity();
        ludoEntity.AddLudoAnyTimeListener(this);
    }

    public void OnAnyTime(LudoEntity entity, int value)
    {
        if (value > 0)
        {
            var t = TimeSpan.FromSeconds(value);
            // Example: 125 seconds gives "02:05". This format drops hours, so 3725 seconds also
            // shows "02:05".
            _amountText.text = string.Format(textFormat, t.ToString("mm\\:ss"));
        }
        else
        {
            _amountText.text = string.Format(textFormat, "00:00");
        }
    }
}
