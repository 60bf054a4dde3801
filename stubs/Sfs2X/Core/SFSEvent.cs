// Replacement for the SmartFox client API (Sfs2X.Core): BaseEvent, SFSEvent names and the listener delegate.
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, IDictionary<string, object> args = null)
        {
            Type = type;
            Params = args ?? new Dictionary<string, object>();
        }

        public string Type { get; }

        public IDictionary<string, object> Params { get; }

        public object Target { get; set; }

        public override string ToString()
        {
            return Type + " " + string.Join(", ", Params);
        }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string CONNECTION_RETRY = "connectionRetry";
        public const string CONNECTION_RESUME = "connectionResume";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string LOGOUT = "logout";
        public const string ROOM_ADD = "roomAdd";
        public const string ROOM_REMOVE = "roomRemove";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string ROOM_GROUP_SUBSCRIBE = "roomGroupSubscribe";
        public const string ROOM_GROUP_SUBSCRIBE_ERROR = "roomGroupSubscribeError";
        public const string USER_ENTER_ROOM = "userEnterRoom";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string USER_COUNT_CHANGE = "userCountChange";
        public const string USER_VARIABLES_UPDATE = "userVariablesUpdate";
        public const string ROOM_VARIABLES_UPDATE = "roomVariablesUpdate";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public const string PING_PONG = "pingPong";

        public SFSEvent(string type, IDictionary<string, object> args = null) : base(type, args)
        {
        }
    }
}
