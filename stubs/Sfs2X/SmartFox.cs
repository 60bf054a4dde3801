// Replacement for the SmartFox client API (Sfs2X): the SmartFox client, talking to an in-process server.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Util;

namespace Sfs2X
{
    public class SmartFox
    {
        private readonly Dictionary<string, List<EventListenerDelegate>> _listeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly object _inboxGate = new object();
        private readonly Queue<Packet> _inbox = new Queue<Packet>();
        private readonly Dictionary<int, User> _users = new Dictionary<int, User>();
        private readonly Dictionary<int, Room> _rooms = new Dictionary<int, Room>();
        private readonly List<Room> _joinedRooms = new List<Room>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly Queue<int> _lagValues = new Queue<int>();
        private ILocalSession _session;
        private volatile bool _connected;
        private bool _dispatching;
        private bool _lagMonitorOn;
        private double _lagInterval;
        private int _lagQueueSize;
        private double _nextPingAt;
        private double _pingSentAt = -1;

        public SmartFox()
        {
            ThreadSafeMode = true;
        }

        public SmartFox(bool debug) : this()
        {
            Debug = debug;
        }

        public bool ThreadSafeMode { get; set; }

        public bool Debug { get; set; }

        public string Version
        {
            get { return "1.7 (in-process stand-in)"; }
        }

        public string ConnectionMode
        {
            // The mode is always the fixed string "in-process" in this stub, unlike the SmartFox
            // API, which reports the transport the client actually uses.
            get { return "in-process"; }
        }

        public ConfigData Config { get; private set; }

        public bool IsConnected
        {
            get { return _connected; }
        }

        public User MySelf { get; private set; }

        public Room LastJoinedRoom { get; set; }

        public List<Room> JoinedRooms
        {
            get { return new List<Room>(_joinedRooms); }
        }

        public List<Room> RoomList
        {
            get { return new List<Room>(_rooms.Values); }
        }

        public Room GetRoomByName(string name)
        {
            foreach (var room in _rooms.Values)
            {
                if (room.Name == name)
                {
                    return room;
                }
            }
            return null;
        }

        public Room GetRoomById(int id)
        {
            _rooms.TryGetValue(id, out var room);
            return room;
        }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!_listeners.TryGetValue(eventType, out var list))
            {
                list = new List<EventListenerDelegate>();
                _listeners[eventType] = list;
            }
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        public void RemoveEventListener(string eventType, EventListenerDelegate listener)
        {
            if (_listeners.TryGetValue(eventType, out var list))
            {
                list.Remove(listener);
            }
        }

        public void RemoveAllEventListeners()
        {
            _listeners.Clear();
        }

        // Reaches the server registered at the host and port; its zone must match. The outcome comes as CONNECTION.
        public void Connect(ConfigData cfg)
        {
            if (_connected)
            {
                Log("Connect ignored: already connected");
                return;
            }
            Config = cfg;
            ResetState();
            var server = cfg == null ? null : LocalEndpoints.Find(cfg.Host, cfg.Port);
            string error = null;
            if (server == null)
            {
                error = "No server at " + cfg?.Host + ":" + cfg?.Port;
            }
            else if (!string.Equals(server.Zone, cfg.Zone, StringComparison.Ordinal))
            {
                error = "Zone '" + cfg.Zone + "' does not exist";
            }
            else
            {
                _session = server.Open(this);
                if (_session == null)
                {
                    error = "Connection refused";
                }
            }
            var data = new SFSObject();
            data.PutBool("success", error == null);
            if (error != null)
            {
                data.PutUtfString("errorMessage", error);
            }
            _connected = error == null;
            Deliver(new Packet("connect", data));
            AfterDelivery();
        }

        public void Send(IRequest request)
        {
            var session = _session;
            if (!_connected || session == null)
            {
                Log("Send ignored: not connected");
                return;
            }
            var packet = ((BaseRequest)request).Build(this);
            if (packet != null)
            {
                session.Receive(packet);
            }
        }

        // Closing from the client side also reports CONNECTION_LOST, with reason "manual".
        public void Disconnect()
        {
            var session = _session;
            if (!_connected || session == null)
            {
                return;
            }
            _connected = false;
            _session = null;
            session.Close();
            var data = new SFSObject();
            data.PutUtfString("reason", "manual");
            Deliver(new Packet("lost", data));
            AfterDelivery();
        }

        public void EnableLagMonitor(bool enabled, int interval = 4, int queueSize = 10)
        {
            _lagMonitorOn = enabled;
            _lagInterval = Math.Max(1, interval);
            _lagQueueSize = Math.Max(1, queueSize);
            _nextPingAt = _clock.Elapsed.TotalSeconds;
            _pingSentAt = -1;
            _lagValues.Clear();
        }

        // Dispatches queued events to the listeners on the calling thread (the game calls it each frame).
        public void ProcessEvents()
        {
            if (_dispatching)
            {
                return;
            }
            _dispatching = true;
            try
            {
                TickLagMonitor();
                int count;
                lock (_inboxGate)
                {
                    count = _inbox.Count;
                }
                while (ThreadSafeMode ? count-- > 0 : true)
                {
                    Packet packet;
                    lock (_inboxGate)
                    {
                        if (_inbox.Count == 0)
                        {
                            break;
                        }
                        packet = _inbox.Dequeue();
                    }
                    Handle(packet);
                }
            }
            finally
            {
                _dispatching = false;
            }
        }

        // Server side: queues a packet for this client; any thread.
        internal void Deliver(Packet packet)
        {
            lock (_inboxGate)
            {
                if (packet.Kind == "lost")
                {
                    _connected = false;
                    _session = null;
                }
                _inbox.Enqueue(packet);
            }
        }

        // Without thread-safe mode, events are dispatched as soon as they arrive.
        internal void AfterDelivery()
        {
            if (!ThreadSafeMode)
            {
                ProcessEvents();
            }
        }

        private void TickLagMonitor()
        {
            if (!_lagMonitorOn || !_connected || _session == null || MySelf == null || _pingSentAt >= 0)
            {
                return;
            }
            double now = _clock.Elapsed.TotalSeconds;
            if (now < _nextPingAt)
            {
                return;
            }
            _pingSentAt = now;
            _nextPingAt = now + _lagInterval;
            _session.Receive(new Packet("ping"));
        }

        private void ResetState()
        {
            lock (_inboxGate)
            {
                _inbox.Clear();
            }
            _users.Clear();
            _rooms.Clear();
            _joinedRooms.Clear();
            MySelf = null;
            LastJoinedRoom = null;
            _pingSentAt = -1;
            _lagValues.Clear();
        }

        private void Handle(Packet packet)
        {
            var data = packet.Data;
            var args = new Dictionary<string, object>();
            string type;
            switch (packet.Kind)
            {
                case "connect":
                    type = SFSEvent.CONNECTION;
                    args["success"] = data.GetBool("success");
                    if (data.ContainsKey("errorMessage"))
                    {
                        args["errorMessage"] = data.GetUtfString("errorMessage");
                    }
                    break;
                case "lost":
                    type = SFSEvent.CONNECTION_LOST;
                    args["reason"] = data.GetUtfString("reason");
                    _joinedRooms.ForEach(r => r.IsJoined = false);
                    _joinedRooms.Clear();
                    _lagMonitorOn = false;
                    break;
                case "login":
                    type = SFSEvent.LOGIN;
                    MySelf = ReadUser(data.GetSFSObject("user"), true);
                    ReadRoomList(data.GetSFSArray("rooms"));
                    args["user"] = MySelf;
                    // The LOGIN event's data is always an empty object in this stub, unlike
                    // SmartFoxServer 2X, where it carries the custom data that the server-side
                    // login handling sends back.
                    args["data"] = new SFSObject();
                    break;
                case "loginError":
                case "joinError":
                case "subscribeError":
                    type = packet.Kind == "loginError" ? SFSEvent.LOGIN_ERROR
                        : packet.Kind == "joinError" ? SFSEvent.ROOM_JOIN_ERROR : SFSEvent.ROOM_GROUP_SUBSCRIBE_ERROR;
                    args["errorMessage"] = data.GetUtfString("errorMessage");
                    args["errorCode"] = (short)data.GetInt("errorCode");
                    break;
                case "subscribe":
                    type = SFSEvent.ROOM_GROUP_SUBSCRIBE;
                    args["groupId"] = data.GetUtfString("groupId");
                    args["newRooms"] = ReadRoomList(data.GetSFSArray("rooms"));
                    break;
                case "roomAdd":
                    type = SFSEvent.ROOM_ADD;
                    args["room"] = ReadRoom(data.GetSFSObject("room"));
                    break;
                case "roomRemove":
                {
                    type = SFSEvent.ROOM_REMOVE;
                    var room = GetRoomById(data.GetInt("roomId"));
                    if (room == null)
                    {
                        return;
                    }
                    _rooms.Remove(room.Id);
                    args["room"] = room;
                    break;
                }
                case "join":
                {
                    type = SFSEvent.ROOM_JOIN;
                    var roomData = data.GetSFSObject("room");
                    var room = ReadRoom(roomData);
                    room.ClearUsers();
                    var users = roomData.GetSFSArray("users");
                    for (int i = 0; i < users.Count; i++)
                    {
                        room.AddUser(ReadUser(users.GetSFSObject(i), false));
                    }
                    room.IsJoined = true;
                    _joinedRooms.Remove(room);
                    _joinedRooms.Add(room);
                    LastJoinedRoom = room;
                    args["room"] = room;
                    break;
                }
                case "userEnter":
                {
                    type = SFSEvent.USER_ENTER_ROOM;
                    var room = GetRoomById(data.GetInt("roomId"));
                    if (room == null)
                    {
                        return;
                    }
                    var user = ReadUser(data.GetSFSObject("user"), false);
                    room.AddUser(user);
                    args["user"] = user;
                    args["room"] = room;
                    break;
                }
                case "userExit":
                {
                    type = SFSEvent.USER_EXIT_ROOM;
                    var room = GetRoomById(data.GetInt("roomId"));
                    _users.TryGetValue(data.GetInt("userId"), out var user);
                    if (room == null || user == null)
                    {
                        return;
                    }
                    if (user.IsItMe)
                    {
                        room.UserCount = Math.Max(0, room.UserCount - 1);
                        room.IsJoined = false;
                        room.ClearUsers();
                        _joinedRooms.Remove(room);
                    }
                    else
                    {
                        room.RemoveUser(user);
                        if (!_joinedRooms.Exists(r => r.ContainsUser(user)))
                        {
                            _users.Remove(user.Id);
                        }
                    }
                    args["user"] = user;
                    args["room"] = room;
                    break;
                }
                case "userCount":
                {
                    type = SFSEvent.USER_COUNT_CHANGE;
                    var room = GetRoomById(data.GetInt("roomId"));
                    if (room == null)
                    {
                        return;
                    }
                    room.UserCount = data.GetInt("uCount");
                    args["room"] = room;
                    args["uCount"] = data.GetInt("uCount");
                    // sCount is always 0 in this stub, unlike SmartFoxServer 2X, where
                    // USER_COUNT_CHANGE reports the room's spectator count there.
                    args["sCount"] = 0;
                    break;
                }
                case "roomVars":
                {
                    type = SFSEvent.ROOM_VARIABLES_UPDATE;
                    var room = GetRoomById(data.GetInt("roomId"));
                    if (room == null)
                    {
                        return;
                    }
                    var changed = new List<string>();
                    var vars = data.GetSFSObject("vars");
                    foreach (var name in vars.GetKeys())
                    {
                        room.SetVariable(new SFSRoomVariable(name, vars.GetData(name).Data));
                        changed.Add(name);
                    }
                    args["room"] = room;
                    args["changedVars"] = changed;
                    break;
                }
                case "userVars":
                {
                    type = SFSEvent.USER_VARIABLES_UPDATE;
                    if (!_users.TryGetValue(data.GetInt("userId"), out var user))
                    {
                        return;
                    }
                    var changed = new List<string>();
                    var vars = data.GetSFSObject("vars");
                    foreach (var name in vars.GetKeys())
                    {
                        user.SetVariable(new SFSUserVariable(name, vars.GetData(name).Data));
                        changed.Add(name);
                    }
                    args["user"] = user;
                    args["changedVars"] = changed;
                    break;
                }
                case "ext":
                    type = SFSEvent.EXTENSION_RESPONSE;
                    args["cmd"] = data.GetUtfString("cmd");
                    args["params"] = data.GetSFSObject("params");
                    if (data.GetInt("roomId") >= 0)
                    {
                        args["sourceRoom"] = data.GetInt("roomId");
                    }
                    break;
                case "pong":
                {
                    type = SFSEvent.PING_PONG;
                    if (_pingSentAt < 0)
                    {
                        return;
                    }
                    int lag = (int)Math.Round((_clock.Elapsed.TotalSeconds - _pingSentAt) * 1000.0 / 2.0) + data.GetInt("extraLag");
                    _pingSentAt = -1;
                    _lagValues.Enqueue(lag);
                    while (_lagValues.Count > _lagQueueSize)
                    {
                        _lagValues.Dequeue();
                    }
                    int sum = 0;
                    foreach (var value in _lagValues)
                    {
                        sum += value;
                    }
                    args["lagValue"] = sum / _lagValues.Count;
                    break;
                }
                default:
                    return;
            }
            Dispatch(new SFSEvent(type, args));
        }

        private User ReadUser(ISFSObject data, bool isItMe)
        {
            int id = data.GetInt("id");
            if (!_users.TryGetValue(id, out var user))
            {
                user = new User(id, data.GetUtfString("name"), isItMe || (MySelf != null && MySelf.Id == id));
                _users[id] = user;
            }
            var vars = data.GetSFSObject("vars");
            foreach (var name in user.GetVariables())
            {
                if (!vars.ContainsKey(name.Name))
                {
                    user.SetVariable(new SFSUserVariable(name.Name, null));
                }
            }
            foreach (var name in vars.GetKeys())
            {
                user.SetVariable(new SFSUserVariable(name, vars.GetData(name).Data));
            }
            return user;
        }

        private Room ReadRoom(ISFSObject data)
        {
            int id = data.GetInt("id");
            if (!_rooms.TryGetValue(id, out var room))
            {
                room = new Room(id, data.GetUtfString("name"), data.GetUtfString("groupId"));
                _rooms[id] = room;
            }
            room.MaxUsers = data.GetInt("maxUsers");
            room.UserCount = data.GetInt("userCount");
            var vars = data.GetSFSObject("vars");
            foreach (var old in room.GetVariables())
            {
                if (!vars.ContainsKey(old.Name))
                {
                    room.SetVariable(new SFSRoomVariable(old.Name, null));
                }
            }
            foreach (var name in vars.GetKeys())
            {
                room.SetVariable(new SFSRoomVariable(name, vars.GetData(name).Data));
            }
            return room;
        }

        private List<Room> ReadRoomList(ISFSArray rooms)
        {
            var list = new List<Room>();
            for (int i = 0; rooms != null && i < rooms.Count; i++)
            {
                list.Add(ReadRoom(rooms.GetSFSObject(i)));
            }
            return list;
        }

        private void Dispatch(BaseEvent evt)
        {
            evt.Target = this;
            if (!_listeners.TryGetValue(evt.Type, out var list))
            {
                return;
            }
            foreach (var listener in list.ToArray())
            {
                try
                {
                    listener(evt);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[sfs] listener of " + evt.Type + " failed: " + e);
                }
            }
        }

        private void Log(string message)
        {
            if (Debug || (Config != null && Config.Debug))
            {
                Console.WriteLine("[sfs-client] " + message);
            }
        }
    }
}
