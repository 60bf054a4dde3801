// Stand-in game server (SfsServer): one-line text commands onto the operator API, for a host console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SfsServer
{
    // Words are separated by spaces; "quoted words" may hold spaces; the JSON argument ({...}) runs to the end
    // of the line. "@" stands for the user who logged in last.
    public static class OperatorCommands
    {
        public const string Help =
            "users | rooms | user <name> | room <name> | requests [n]\n" +
            "push <user> <cmd> [<room>] <json>      extension response to the user (room = source room)\n" +
            "pushroom <room> <cmd> <json>           extension response to every user in the room\n" +
            "join <user> <group> <room> [maxUsers]  put the user into the room (created if needed)\n" +
            "leave <user> <room>                    take the user out of the room\n" +
            "joinerror <user> <code> <message...>   ROOM_JOIN_ERROR\n" +
            "roomvars <room> <json>                 set room variables (null removes)\n" +
            "uservars <user> <json>                 set user variables (null removes)\n" +
            "fake <room> <user> [<json>]            add a user without client to the room, with variables\n" +
            "drop <user> [reason]                   CONNECTION_LOST\n" +
            "lag <ms>                               extra lag reported by PING_PONG\n" +
            "JSON: ints stay int, decimals double; \"key:type\" forces a type (int long short byte float double\n" +
            "bool utf obj arr null int[] long[] float[] double[] bool[] utf[]).";

        // Runs one command line and returns what to show (errors start with "error:").
        public static string Execute(Server server, string line)
        {
            try
            {
                var args = Split(line, out string json);
                if (args.Count == 0)
                {
                    return "";
                }
                string verb = args[0].ToLowerInvariant();
                args.RemoveAt(0);
                switch (verb)
                {
                    case "help":
                        return Help;
                    case "users":
                        return string.Join("\n", server.Users.Select(n => Describe(server.GetUser(n))));
                    case "rooms":
                        return string.Join("\n", server.Rooms.Select(n => Describe(server.GetRoom(n))));
                    case "user":
                        Need(args, 1);
                        var user = server.GetUser(User(server, args[0]));
                        return user == null ? "error: no such user" : Describe(user) + " vars " + user.Variables.ToJson();
                    case "room":
                        Need(args, 1);
                        var room = server.GetRoom(args[0]);
                        return room == null ? "error: no such room" : Describe(room) + " vars " + room.Variables.ToJson();
                    case "requests":
                    {
                        int n = args.Count > 0 ? int.Parse(args[0]) : 10;
                        var list = server.ReceivedRequests;
                        return string.Join("\n", list.Skip(Math.Max(0, list.Count - n)).Select(r => r.UserName + ": " + r));
                    }
                    case "push":
                        Need(args, 2);
                        server.Push(User(server, args[0]), args[1], SfsJson.Parse(json ?? "{}"), args.Count > 2 ? args[2] : null);
                        return "pushed " + args[1];
                    case "pushroom":
                        Need(args, 2);
                        server.PushToRoom(args[0], args[1], SfsJson.Parse(json ?? "{}"));
                        return "pushed " + args[1];
                    case "join":
                        Need(args, 3);
                        server.JoinRoom(User(server, args[0]), args[1], args[2], args.Count > 3 ? int.Parse(args[3]) : 100);
                        return "joined " + args[2];
                    case "leave":
                        Need(args, 2);
                        server.LeaveRoom(User(server, args[0]), args[1]);
                        return "left " + args[1];
                    case "joinerror":
                        Need(args, 2);
                        server.SendJoinError(User(server, args[0]), int.Parse(args[1]), string.Join(" ", args.Skip(2)));
                        return "sent join error " + args[1];
                    case "roomvars":
                        Need(args, 1);
                        server.SetRoomVariables(args[0], SfsJson.Parse(json ?? "{}"));
                        return "room variables set";
                    case "uservars":
                        Need(args, 1);
                        server.SetUserVariables(User(server, args[0]), SfsJson.Parse(json ?? "{}"));
                        return "user variables set";
                    case "fake":
                        Need(args, 2);
                        server.AddFakeUser(args[0], args[1], json == null ? null : SfsJson.Parse(json));
                        return "added " + args[1];
                    case "drop":
                        Need(args, 1);
                        server.DropConnection(User(server, args[0]), args.Count > 1 ? args[1] : "idle");
                        return "dropped";
                    case "lag":
                        Need(args, 1);
                        server.SimulatedLagMs = int.Parse(args[0]);
                        return "lag " + server.SimulatedLagMs + " ms";
                    default:
                        return "error: unknown command " + verb + " (try help)";
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return "error: " + e.Message;
            }
        }

        private static string User(Server server, string name)
        {
            if (name != "@")
            {
                return name;
            }
            if (server.LastLoggedInUser != null)
            {
                return server.LastLoggedInUser;
            }
            throw new ArgumentException("no user has logged in yet");
        }

        private static void Need(List<string> args, int count)
        {
            if (args.Count < count)
            {
                throw new ArgumentException("missing arguments (try help)");
            }
        }

        private static string Describe(UserInfo user)
        {
            return user.Name + " (id " + user.Id + (user.IsFake ? ", fake" : "") + ") rooms [" + string.Join(", ", user.Rooms) + "]";
        }

        private static string Describe(RoomInfo room)
        {
            return room.Name + " (id " + room.Id + ", group " + room.GroupId + ", max " + room.MaxUsers + ") users [" + string.Join(", ", room.Users) + "]";
        }

        private static List<string> Split(string line, out string json)
        {
            var words = new List<string>();
            json = null;
            int i = 0;
            line = line ?? "";
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i]))
                {
                    i++;
                    continue;
                }
                if (line[i] == '{' || line[i] == '[')
                {
                    json = line.Substring(i).Trim();
                    break;
                }
                var word = new StringBuilder();
                if (line[i] == '"')
                {
                    i++;
                    while (i < line.Length && line[i] != '"')
                    {
                        word.Append(line[i++]);
                    }
                    i++;
                }
                else
                {
                    while (i < line.Length && !char.IsWhiteSpace(line[i]))
                    {
                        word.Append(line[i++]);
                    }
                }
                words.Add(word.ToString());
            }
            return words;
        }
    }
}
