// Replacement for the SmartFox client API (Sfs2X): the in-process link between a SmartFox client and a local server.
using System;
using System.Collections.Generic;
using System.Net;
using Sfs2X.Entities.Data;

namespace Sfs2X
{
    // One message on the link. Data is owned by the receiving side only (always a fresh copy).
    internal sealed class Packet
    {
        internal Packet(string kind, SFSObject data = null)
        {
            Kind = kind;
            Data = data ?? new SFSObject();
        }

        internal string Kind { get; }

        internal SFSObject Data { get; }
    }

    internal interface ILocalServer
    {
        string Zone { get; }

        // Opens a session for the client; null refuses the connection.
        ILocalSession Open(SmartFox client);
    }

    internal interface ILocalSession
    {
        void Receive(Packet packet);

        void Close();
    }

    // Servers reachable by Connect, keyed by host and port.
    internal static class LocalEndpoints
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<string, ILocalServer> Servers = new Dictionary<string, ILocalServer>();

        internal static void Register(string host, int port, ILocalServer server)
        {
            lock (Gate)
            {
                Servers[Key(host, port)] = server;
            }
        }

        internal static void Unregister(string host, int port, ILocalServer server)
        {
            lock (Gate)
            {
                string key = Key(host, port);
                if (Servers.TryGetValue(key, out var current) && current == server)
                {
                    Servers.Remove(key);
                }
            }
        }

        internal static ILocalServer Find(string host, int port)
        {
            lock (Gate)
            {
                Servers.TryGetValue(Key(host, port), out var server);
                return server;
            }
        }

        // Every loopback spelling (localhost, v4 or v6 loopback addresses) names the same place.
        private static string Key(string host, int port)
        {
            string name = (host ?? "").Trim().ToLowerInvariant();
            if (name == "localhost" || (IPAddress.TryParse(name, out var address) && IPAddress.IsLoopback(address)))
            {
                name = "loopback";
            }
            return name + ":" + port;
        }
    }
}
