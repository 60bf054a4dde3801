/*
 * Listens on the SmartFox connection and loads the Login scene whenever the connection is lost;
 * the listener is attached in the constructor.
 */
using Sfs2X;
using Sfs2X.Core;
using UnityEngine.SceneManagement;

public class ReconnectHandler
{
    private readonly SmartFox _sfs;

    public ReconnectHandler(SmartFox sfs)
    {
        _sfs = sfs;
        _sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
    }

    private void OnConnectionLost(BaseEvent evt)
    {
        SceneManager.LoadScene("Login");
    }
}
