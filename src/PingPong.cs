/*
 * Counts seconds since the last ping-pong reply and resets on each reply, flagging the reply
 * entity for destruction.
 */
using UnityEngine;

public class PingPong : MonoBehaviour, IAnyPingPongCommandListener
{
    private float lastPingPoint; 
    private void Start()
    {
        var entity = Contexts.sharedInstance.network.CreateEntity();
        entity.AddAnyPingPongCommandListener(this);
    }

    private void Update()
    {
        lastPingPoint += Time.deltaTime;
    }

    public void OnAnyPingPongCommand(NetworkEntity entity, int value)
    {
        lastPingPoint = 0.0f;
        entity.isDestroy = true;
    }
}
