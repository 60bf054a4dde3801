using UnityEngine;

/// <summary>
/// Stand-in for the voice chat service: no audio is sent; each call prints one line.
/// </summary>
public class VoiceChatManager
{
    public static readonly VoiceChatManager instance = new VoiceChatManager();

    private string _channel;

    public void JoinChannel(string channelName, string userId)
    {
        _channel = channelName;
        Debug.Log("VoiceChatManager : JoinChannel " + channelName + " as " + userId);
    }

    public void LeaveChannel()
    {
        Debug.Log("VoiceChatManager : LeaveChannel " + (_channel ?? "(none)"));
        _channel = null;
    }
}
