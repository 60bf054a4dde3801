// Stand-in game server (SfsServer): an in-process SmartFox-like server with an operator API; it plays no game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace SfsServer
{
    // One extension request received from a client.
    public sealed class ExtensionCall
    {
        internal ExtensionCall(string userName, string command, SFSObject parameters, string roomName)
        {
            UserName = userName;
            Command = command;
            Params = parameters;
            RoomName = roomName;
        }

        public string UserName { get; }
        public string Command { get; }
        public SFSObject Params { get; }
        // Null when the request named no room.
        public string RoomName { get; }

        public override string ToString()
        {
            return Command + " " + Server.FormatRoom(RoomName) + " " + Params.ToJson();
        }
    }

    public sealed class UserInfo
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public bool IsFake { get; internal set; }
        public string[] Rooms { get; internal set; }
        public string[] Groups { get; internal set; }
        public SFSObject Variables { get; internal set; }
    }

    public sealed class RoomInfo
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string GroupId { get; internal set; }
        public int MaxUsers { get; internal set; }
        public string[] Users { get; internal set; }
        public SFSObject Variables { get; internal set; }
    }

    public sealed class Server : ILocalServer
    {
        private const int ErrorRoomFull = 20;
        private const int ErrorAlreadyJoined = 21;
        private const int ErrorGroupSubscribed = 24;
        private const int ErrorLogin = 2;
        private const int MaxLoggedRequests = 1000;

        private static readonly object StaticGate = new object();
        private static Server _instance;

        private readonly object _gate = new object();
        private readonly List<Session> _sessions = new List<Session>();
        private readonly List<ServerUser> _users = new List<ServerUser>();
        private readonly List<ServerRoom> _rooms = new List<ServerRoom>();
        private readonly HashSet<SmartFox> _touched = new HashSet<SmartFox>();
        private readonly List<ExtensionCall> _requests = new List<ExtensionCall>();
        private int _depth;
        private int _nextUserId = 1;
        private int _nextRoomId = 1;
        private bool _running;

        private Server(string host, int port, string zone)
        {
            Host = host;
            Port = port;
            Zone = zone;
            Verbose = true;
            DefaultGroups = new List<string> { "default" };
        }

        // The server started last (null when stopped).
        public static Server Instance
        {
            get { lock (StaticGate) { return _instance; } }
        }

        public string Host { get; }
        public int Port { get; }
        public string Zone { get; }
        public bool IsRunning { get { return _running; } }

        // Name of the user who logged in last (null before any login).
        public string LastLoggedInUser { get; private set; }

        // Extension requests print one line here: "[sfs] <cmd> <room or -> <params as JSON>" (null: Console.Out).
        public TextWriter Output { get; set; }

        // Also print login, logout and room joins/leaves (lines start with "[sfs] *").
        public bool Verbose { get; set; }

        // Added to the measured lag reported by the lag monitor (ms).
        public int SimulatedLagMs { get; set; }

        // Room groups every user is subscribed to at login.
        public List<string> DefaultGroups { get; }

        // Picks the user name from the login (user name, login params); null or empty refuses the login.
        // Default: the user name, else params userName/username/name/uid/user_id, else the user_id/sub claim of
        // a JWT "token" param, else a short token itself, else "Guest#<id>".
        public Func<string, ISFSObject, string> ResolveUserName { get; set; }

        // Raised (on the client's thread, server lock held) after a user logged in; the argument is its name.
        public event Action<string> UserLoggedIn;

        // Raised after a user left (disconnect, drop or kick); the argument is its name.
        public event Action<string> UserLoggedOut;

        // Raised for every extension request, after its line was printed.
        public event Action<ExtensionCall> ExtensionReceived;

        public static Server Start(string host, int port, string zone)
        {
            var server = new Server(host, port, zone);
            lock (StaticGate)
            {
                _instance?.Stop();
                server._running = true;
                LocalEndpoints.Register(host, port, server);
                _instance = server;
            }
            return server;
        }

        // Unregisters the server and drops every connection (CONNECTION_LOST "shutdown").
        public void Stop()
        {
            lock (StaticGate)
            {
                LocalEndpoints.Unregister(Host, Port, this);
                if (_instance == this)
                {
                    _instance = null;
                }
            }
            Run(() =>
            {
                _running = false;
                foreach (var session in _sessions.ToList())
                {
                    DropSession(session, "shutdown");
                }
                _users.Clear();
                _rooms.Clear();
            });
        }

        // ---- Operator API -------------------------------------------------------------------------------

        public string[] Users
        {
            get { lock (_gate) { return _users.Select(u => u.Name).ToArray(); } }
        }

        public string[] Rooms
        {
            get { lock (_gate) { return _rooms.Select(r => r.Name).ToArray(); } }
        }

        public IReadOnlyList<ExtensionCall> ReceivedRequests
        {
            get { lock (_gate) { return _requests.ToArray(); } }
        }

        public UserInfo GetUser(string userName)
        {
            lock (_gate)
            {
                var user = FindUser(userName);
                return user == null ? null : new UserInfo
                {
                    Id = user.Id,
                    Name = user.Name,
                    IsFake = user.Session == null,
                    Rooms = user.Rooms.Select(r => r.Name).ToArray(),
                    Groups = user.Groups.ToArray(),
                    Variables = user.Variables.DeepCopy()
                };
            }
        }

        public RoomInfo GetRoom(string roomName)
        {
            lock (_gate)
            {
                var room = FindRoom(roomName);
                return room == null ? null : new RoomInfo
                {
                    Id = room.Id,
                    Name = room.Name,
                    GroupId = room.GroupId,
                    MaxUsers = room.MaxUsers,
                    Users = room.Users.Select(u => u.Name).ToArray(),
                    Variables = room.Variables.DeepCopy()
                };
            }
        }

        // Sends EXTENSION_RESPONSE (cmd, params) to the user; roomName, if given, is reported as its source room.
        public void Push(string userName, string cmd, ISFSObject parameters, string roomName = null)
        {
            Run(() =>
            {
                var user = RequireUser(userName);
                var room = roomName == null ? null : RequireRoom(roomName);
                SendTo(user, ExtensionPacket(cmd, parameters, room));
            });
        }

        // Sends EXTENSION_RESPONSE (cmd, params) to every connected user in the room.
        public void PushToRoom(string roomName, string cmd, ISFSObject parameters)
        {
            Run(() =>
            {
                var room = RequireRoom(roomName);
                foreach (var user in room.Users)
                {
                    SendTo(user, ExtensionPacket(cmd, parameters, room));
                }
            });
        }

        // Creates the room if it does not exist (ROOM_ADD to the group's subscribers).
        public void CreateRoom(string groupId, string roomName, int maxUsers = 100)
        {
            Run(() => GetOrCreateRoom(groupId, roomName, maxUsers));
        }

        // Puts the user into the named room of the group, creating the room if needed: ROOM_JOIN to the user,
        // USER_ENTER_ROOM to the others, USER_COUNT_CHANGE to the group's subscribers.
        // A full room or a room already joined answers ROOM_JOIN_ERROR instead.
        public void JoinRoom(string userName, string groupId, string roomName, int maxUsers = 100)
        {
            Run(() =>
            {
                var user = RequireUser(userName);
                var room = GetOrCreateRoom(groupId, roomName, maxUsers);
                Join(user, room);
            });
        }

        // Takes the user out of the room (USER_EXIT_ROOM to the user and the room).
        public void LeaveRoom(string userName, string roomName)
        {
            Run(() =>
            {
                var user = RequireUser(userName);
                var room = RequireRoom(roomName);
                if (room.Users.Contains(user))
                {
                    Leave(user, room);
                }
            });
        }

        // Removes the room, taking its users out first (ROOM_REMOVE to the group's subscribers).
        public void RemoveRoom(string roomName)
        {
            Run(() =>
            {
                var room = RequireRoom(roomName);
                foreach (var user in room.Users.ToList())
                {
                    Leave(user, room);
                }
                _rooms.Remove(room);
                foreach (var user in Subscribers(room.GroupId))
                {
                    var data = new SFSObject();
                    data.PutInt("roomId", room.Id);
                    SendTo(user, new Packet("roomRemove", data));
                }
            });
        }

        // Sends ROOM_JOIN_ERROR with the code and message to the user.
        public void SendJoinError(string userName, int errorCode, string errorMessage)
        {
            Run(() => SendTo(RequireUser(userName), ErrorPacket("joinError", errorCode, errorMessage)));
        }

        // Sets room variables from the object's entries (null removes one): ROOM_VARIABLES_UPDATE to the room.
        public void SetRoomVariables(string roomName, ISFSObject variables)
        {
            Run(() => UpdateRoomVariables(RequireRoom(roomName), ToVariables(variables)));
        }

        // Sets user variables from the object's entries (null removes one): USER_VARIABLES_UPDATE to the user
        // and to everyone sharing a room with it.
        public void SetUserVariables(string userName, ISFSObject variables)
        {
            Run(() => UpdateUserVariables(RequireUser(userName), ToVariables(variables)));
        }

        // Adds a user without a client (created if new) to an existing room, with its variables.
        public void AddFakeUser(string roomName, string userName, ISFSObject variables = null)
        {
            Run(() =>
            {
                var room = RequireRoom(roomName);
                var user = FindUser(userName);
                if (user == null)
                {
                    user = new ServerUser(_nextUserId++, userName, null);
                    _users.Add(user);
                }
                var values = ToVariables(variables);
                foreach (var key in values.GetKeys())
                {
                    StoreVariable(user.Variables, key, values.GetData(key));
                }
                Join(user, room);
            });
        }

        // Drops the user's connection: CONNECTION_LOST with the reason, then the user leaves all rooms.
        // A user without a client is simply removed.
        public void DropConnection(string userName, string reason = "idle")
        {
            Run(() =>
            {
                var user = RequireUser(userName);
                if (user.Session != null)
                {
                    DropSession(user.Session, reason);
                }
                else
                {
                    RemoveUser(user);
                }
            });
        }

        // ---- Link to the clients ------------------------------------------------------------------------

        ILocalSession ILocalServer.Open(SmartFox client)
        {
            lock (_gate)
            {
                if (!_running)
                {
                    return null;
                }
                var session = new Session(this, client);
                _sessions.Add(session);
                return session;
            }
        }

        private sealed class Session : ILocalSession
        {
            internal Session(Server server, SmartFox client)
            {
                Server = server;
                Client = client;
                Open = true;
            }

            internal Server Server { get; }
            internal SmartFox Client { get; }
            internal ServerUser User { get; set; }
            internal bool Open { get; set; }

            public void Receive(Packet packet)
            {
                Server.Run(() =>
                {
                    if (Open)
                    {
                        Server.Handle(this, packet);
                    }
                });
            }

            public void Close()
            {
                Server.Run(() =>
                {
                    if (Open)
                    {
                        Server.CloseSession(this);
                    }
                });
            }
        }

        private sealed class ServerUser
        {
            internal ServerUser(int id, string name, Session session)
            {
                Id = id;
                Name = name;
                Session = session;
            }

            internal int Id { get; }
            internal string Name { get; }
            internal Session Session { get; }
            internal SFSObject Variables { get; } = new SFSObject();
            internal List<ServerRoom> Rooms { get; } = new List<ServerRoom>();
            internal List<string> Groups { get; } = new List<string>();
        }

        private sealed class ServerRoom
        {
            internal ServerRoom(int id, string name, string groupId, int maxUsers)
            {
                Id = id;
                Name = name;
                GroupId = groupId;
                MaxUsers = maxUsers;
            }

            internal int Id { get; }
            internal string Name { get; }
            internal string GroupId { get; }
            internal int MaxUsers { get; }
            internal SFSObject Variables { get; } = new SFSObject();
            internal List<ServerUser> Users { get; } = new List<ServerUser>();
        }

        // Runs under the server lock; clients that are not in thread-safe mode get their events once it is released.
        private void Run(Action action)
        {
            List<SmartFox> flush = null;
            lock (_gate)
            {
                _depth++;
                try
                {
                    action();
                }
                finally
                {
                    _depth--;
                    if (_depth == 0 && _touched.Count > 0)
                    {
                        flush = _touched.ToList();
                        _touched.Clear();
                    }
                }
            }
            flush?.ForEach(c => c.AfterDelivery());
        }

        private void Handle(Session session, Packet packet)
        {
            var data = packet.Data;
            if (packet.Kind == "login")
            {
                Login(session, data);
                return;
            }
            var user = session.User;
            if (user == null)
            {
                return;
            }
            // Only these packet kinds are handled. Any other kind a logged-in client sends is
            // dropped without a reply, whereas SmartFoxServer answers each of its standard client
            // requests.
            switch (packet.Kind)
            {
                case "ext":
                {
                    // Extension requests reach no extension code in this stub. They are only
                    // logged, printed and raised as ExtensionReceived, and the client gets nothing
                    // back unless the operator calls Push. SmartFoxServer instead passes them to
                    // the zone or room extension.
                    var room = FindRoom(data.GetInt("roomId"));
                    var call = new ExtensionCall(user.Name, data.GetUtfString("cmd"), (SFSObject)data.GetSFSObject("params"), room?.Name);
                    _requests.Add(call);
                    if (_requests.Count > MaxLoggedRequests)
                    {
                        _requests.RemoveAt(0);
                    }
                    Print("[sfs] " + call);
                    ExtensionReceived?.Invoke(call);
                    break;
                }
                case "subscribe":
                {
                    string groupId = data.GetUtfString("groupId");
                    if (user.Groups.Contains(groupId))
                    {
                        SendTo(user, ErrorPacket("subscribeError", ErrorGroupSubscribed, "Group already subscribed: " + groupId));
                        break;
                    }
                    user.Groups.Add(groupId);
                    var reply = new SFSObject();
                    reply.PutUtfString("groupId", groupId);
                    reply.PutSFSArray("rooms", RoomList(new[] { groupId }));
                    SendTo(user, new Packet("subscribe", reply));
                    break;
                }
                case "leave":
                {
                    var room = FindRoom(data.GetInt("roomId"));
                    if (room != null && room.Users.Contains(user))
                    {
                        Leave(user, room);
                    }
                    break;
                }
                case "setUserVars":
                    UpdateUserVariables(user, data.GetSFSObject("vars"));
                    break;
                case "setRoomVars":
                {
                    var room = FindRoom(data.GetInt("roomId"));
                    if (room != null && room.Users.Contains(user))
                    {
                        UpdateRoomVariables(room, data.GetSFSObject("vars"));
                    }
                    break;
                }
                case "ping":
                {
                    var reply = new SFSObject();
                    reply.PutInt("extraLag", SimulatedLagMs);
                    SendTo(user, new Packet("pong", reply));
                    break;
                }
            }
        }

        private void Login(Session session, SFSObject data)
        {
            if (session.User != null)
            {
                SendRaw(session, ErrorPacket("loginError", ErrorLogin, "Already logged in"));
                return;
            }
            var parameters = data.GetSFSObject("params") ?? new SFSObject();
            string name = ResolveUserName != null
                ? ResolveUserName(data.GetUtfString("userName"), parameters)
                : DefaultUserName(data.GetUtfString("userName"), parameters);
            if (string.IsNullOrEmpty(name))
            {
                SendRaw(session, ErrorPacket("loginError", ErrorLogin, "Login refused"));
                return;
            }
            var old = FindUser(name);
            if (old != null)
            {
                if (old.Session != null)
                {
                    DropSession(old.Session, "kick");
                }
                else
                {
                    RemoveUser(old);
                }
            }
            var user = new ServerUser(_nextUserId++, name, session);
            user.Groups.AddRange(DefaultGroups);
            session.User = user;
            _users.Add(user);
            var reply = new SFSObject();
            reply.PutSFSObject("user", UserData(user));
            reply.PutUtfString("zone", Zone);
            reply.PutSFSArray("rooms", RoomList(user.Groups));
            SendTo(user, new Packet("login", reply));
            LastLoggedInUser = name;
            Notice("login " + name);
            UserLoggedIn?.Invoke(name);
        }

        private string DefaultUserName(string userName, ISFSObject parameters)
        {
            if (!string.IsNullOrEmpty(userName))
            {
                return userName;
            }
            foreach (var key in new[] { "userName", "username", "name", "uid", "user_id" })
            {
                string value = TextParam(parameters, key);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }
            string token = TextParam(parameters, "token");
            if (!string.IsNullOrEmpty(token))
            {
                string claim = TokenSubject(token);
                if (!string.IsNullOrEmpty(claim))
                {
                    return claim;
                }
                if (token.Length <= 64)
                {
                    return token;
                }
            }
            return "Guest#" + _nextUserId;
        }

        private static string TextParam(ISFSObject parameters, string key)
        {
            return parameters.ContainsKey(key) ? parameters.GetData(key).Data as string : null;
        }

        // The user_id (or sub) claim of a JWT-shaped token, or null.
        private static string TokenSubject(string token)
        {
            var parts = token.Split('.');
            if (parts.Length != 3)
            {
                return null;
            }
            try
            {
                string payload = parts[1].Replace('-', '+').Replace('_', '/');
                payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
                return (string)(claims["user_id"] ?? claims["sub"]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void CloseSession(Session session)
        {
            session.Open = false;
            _sessions.Remove(session);
            if (session.User != null)
            {
                RemoveUser(session.User);
            }
        }

        private void DropSession(Session session, string reason)
        {
            if (!session.Open)
            {
                return;
            }
            var data = new SFSObject();
            data.PutUtfString("reason", reason);
            SendRaw(session, new Packet("lost", data));
            CloseSession(session);
        }

        private void RemoveUser(ServerUser user)
        {
            foreach (var room in user.Rooms.ToList())
            {
                Leave(user, room);
            }
            _users.Remove(user);
            Notice("logout " + user.Name);
            UserLoggedOut?.Invoke(user.Name);
        }

        private ServerRoom GetOrCreateRoom(string groupId, string roomName, int maxUsers)
        {
            var room = FindRoom(roomName);
            if (room != null)
            {
                return room;
            }
            room = new ServerRoom(_nextRoomId++, roomName, groupId ?? "default", maxUsers);
            _rooms.Add(room);
            foreach (var user in Subscribers(room.GroupId))
            {
                var data = new SFSObject();
                data.PutSFSObject("room", RoomData(room, false));
                SendTo(user, new Packet("roomAdd", data));
            }
            return room;
        }

        /// <summary>
        /// Joining here never takes the user out of the rooms it is already in. A SmartFoxServer
        /// join request, by default, leaves the user's last joined room.
        /// </summary>
        private void Join(ServerUser user, ServerRoom room)
        {
            if (room.Users.Contains(user))
            {
                SendTo(user, ErrorPacket("joinError", ErrorAlreadyJoined, "Room already joined: " + room.Name));
                return;
            }
            if (room.MaxUsers > 0 && room.Users.Count >= room.MaxUsers)
            {
                SendTo(user, ErrorPacket("joinError", ErrorRoomFull, "Room is full: " + room.Name));
                return;
            }
            foreach (var other in room.Users)
            {
                var data = new SFSObject();
                data.PutInt("roomId", room.Id);
                data.PutSFSObject("user", UserData(user));
                SendTo(other, new Packet("userEnter", data));
            }
            room.Users.Add(user);
            user.Rooms.Add(room);
            var joined = new SFSObject();
            joined.PutSFSObject("room", RoomData(room, true));
            SendTo(user, new Packet("join", joined));
            SendUserCount(room);
            Notice("join " + user.Name + " " + FormatRoom(room.Name));
        }

        private void Leave(ServerUser user, ServerRoom room)
        {
            foreach (var member in room.Users)
            {
                var data = new SFSObject();
                data.PutInt("roomId", room.Id);
                data.PutInt("userId", user.Id);
                SendTo(member, new Packet("userExit", data));
            }
            room.Users.Remove(user);
            user.Rooms.Remove(room);
            SendUserCount(room);
            Notice("leave " + user.Name + " " + FormatRoom(room.Name));
        }

        private void SendUserCount(ServerRoom room)
        {
            foreach (var user in Subscribers(room.GroupId))
            {
                var data = new SFSObject();
                data.PutInt("roomId", room.Id);
                data.PutInt("uCount", room.Users.Count);
                SendTo(user, new Packet("userCount", data));
            }
        }

        private void UpdateRoomVariables(ServerRoom room, ISFSObject variables)
        {
            foreach (var key in variables.GetKeys())
            {
                StoreVariable(room.Variables, key, variables.GetData(key));
            }
            foreach (var user in room.Users)
            {
                var data = new SFSObject();
                data.PutInt("roomId", room.Id);
                data.PutSFSObject("vars", ((SFSObject)variables).DeepCopy());
                SendTo(user, new Packet("roomVars", data));
            }
        }

        private void UpdateUserVariables(ServerUser user, ISFSObject variables)
        {
            foreach (var key in variables.GetKeys())
            {
                StoreVariable(user.Variables, key, variables.GetData(key));
            }
            var audience = new List<ServerUser> { user };
            foreach (var room in user.Rooms)
            {
                audience.AddRange(room.Users.Where(u => !audience.Contains(u)));
            }
            foreach (var member in audience)
            {
                var data = new SFSObject();
                data.PutInt("userId", user.Id);
                data.PutSFSObject("vars", ((SFSObject)variables).DeepCopy());
                SendTo(member, new Packet("userVars", data));
            }
        }

        private static void StoreVariable(SFSObject store, string key, SFSDataWrapper value)
        {
            if (value == null || value.Type == SFSDataType.NULL)
            {
                store.RemoveElement(key);
            }
            else
            {
                store.Put(key, value);
            }
        }

        // Operator values as variable values: byte/short/long become int where they fit, float becomes double.
        private static SFSObject ToVariables(ISFSObject source)
        {
            var result = new SFSObject();
            if (source == null)
            {
                return result;
            }
            foreach (var key in source.GetKeys())
            {
                var wrapper = source.GetData(key);
                object value = wrapper.Data;
                switch (wrapper.Type)
                {
                    case SFSDataType.BYTE:
                    case SFSDataType.SHORT:
                        value = Convert.ToInt32(value);
                        break;
                    case SFSDataType.LONG:
                        long l = (long)value;
                        value = l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : (double)l;
                        break;
                    case SFSDataType.FLOAT:
                        value = (double)(float)value;
                        break;
                }
                BaseVariable.TypeOf(value);
                result.Put(key, SFSDataTools.Copy(SFSDataTools.Wrap(value)));
            }
            return result;
        }

        private static Packet ExtensionPacket(string cmd, ISFSObject parameters, ServerRoom room)
        {
            var data = new SFSObject();
            data.PutUtfString("cmd", cmd);
            data.PutSFSObject("params", parameters == null ? new SFSObject() : ((SFSObject)parameters).DeepCopy());
            data.PutInt("roomId", room != null ? room.Id : -1);
            return new Packet("ext", data);
        }

        private static Packet ErrorPacket(string kind, int code, string message)
        {
            var data = new SFSObject();
            data.PutUtfString("errorMessage", message);
            data.PutInt("errorCode", code);
            return new Packet(kind, data);
        }

        private static SFSObject UserData(ServerUser user)
        {
            var data = new SFSObject();
            data.PutInt("id", user.Id);
            data.PutUtfString("name", user.Name);
            data.PutSFSObject("vars", user.Variables.DeepCopy());
            return data;
        }

        private static SFSObject RoomData(ServerRoom room, bool withUsers)
        {
            var data = new SFSObject();
            data.PutInt("id", room.Id);
            data.PutUtfString("name", room.Name);
            data.PutUtfString("groupId", room.GroupId);
            data.PutInt("maxUsers", room.MaxUsers);
            data.PutInt("userCount", room.Users.Count);
            data.PutSFSObject("vars", room.Variables.DeepCopy());
            if (withUsers)
            {
                var users = new SFSArray();
                foreach (var user in room.Users)
                {
                    users.AddSFSObject(UserData(user));
                }
                data.PutSFSArray("users", users);
            }
            return data;
        }

        private SFSArray RoomList(IEnumerable<string> groups)
        {
            var list = new SFSArray();
            foreach (var room in _rooms.Where(r => groups.Contains(r.GroupId)))
            {
                list.AddSFSObject(RoomData(room, false));
            }
            return list;
        }

        private IEnumerable<ServerUser> Subscribers(string groupId)
        {
            return _users.Where(u => u.Session != null && u.Groups.Contains(groupId)).ToList();
        }

        private void SendTo(ServerUser user, Packet packet)
        {
            if (user.Session != null)
            {
                SendRaw(user.Session, packet);
            }
        }

        private void SendRaw(Session session, Packet packet)
        {
            if (session.Open)
            {
                session.Client.Deliver(packet);
                _touched.Add(session.Client);
            }
        }

        private ServerUser FindUser(string name)
        {
            return _users.Find(u => u.Name == name);
        }

        private ServerRoom FindRoom(string name)
        {
            return _rooms.Find(r => r.Name == name);
        }

        private ServerRoom FindRoom(int id)
        {
            return _rooms.Find(r => r.Id == id);
        }

        private ServerUser RequireUser(string name)
        {
            return FindUser(name) ?? throw new ArgumentException("No such user: " + name);
        }

        private ServerRoom RequireRoom(string name)
        {
            return FindRoom(name) ?? throw new ArgumentException("No such room: " + name);
        }

        private void Notice(string text)
        {
            if (Verbose)
            {
                Print("[sfs] * " + text);
            }
        }

        private void Print(string line)
        {
            var output = Output ?? Console.Out;
            output.WriteLine(line);
            output.Flush();
        }

        internal static string FormatRoom(string roomName)
        {
            if (roomName == null)
            {
                return "-";
            }
            return roomName.Any(char.IsWhiteSpace) ? "\"" + roomName + "\"" : roomName;
        }
    }
}
