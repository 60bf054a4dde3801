/*
 * Holds the server host, zone, socket and WebSocket ports, and REST base URL as a unique
 * network-context asset.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Network]
[CreateAssetMenu]
[Unique]
public class ConnectionConfigs : ScriptableObject
{
    public string host;
    public string zone;
    public int port;
    public int wsPort;
    public string apiUrl;
}
