/*
 * Writes the server's online user count into this object's text. It updates on every user-count
 * event and on each re-enable once the text reference is cached.
 */
using TMPro;
using UnityEngine;

public class OnlinePlayerTextBinder : MonoBehaviour, IAnyUserCountListener
{
    private TextMeshProUGUI _onlinePlayerText;

    private void Start()
    {
        _onlinePlayerText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnyUserCountListener(this);
    }

    private void OnEnable()
    {
        // On first activation OnEnable runs before Start, while the text is still unfetched, so
        // the null check skips that call.
        if (_onlinePlayerText != null)
        {
            SetValue();
        }
    }
    private void SetValue()
    {
        var network = Contexts.sharedInstance.network;

        // Nothing is written until the network context holds a count.
        if (network.hasUserCount)
        {
            _onlinePlayerText.text = string.Format("{0}", network.userCount.Value);

        }
    }

    /// <summary>
    /// The passed value is ignored; SetValue reads the count from the context instead.
    /// </summary>
    public void OnAnyUserCount(NetworkEntity entity, int value)
    {
        SetValue();
    }
}
