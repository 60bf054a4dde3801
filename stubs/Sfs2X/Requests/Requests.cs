// Replacement for the SmartFox client API (Sfs2X.Requests): the requests the client sends to the server.
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Requests
{
    public interface IRequest
    {
    }

    public abstract class BaseRequest : IRequest
    {
        // Builds the packet for the server; null when the request cannot be sent.
        internal abstract Packet Build(SmartFox sfs);

        internal static SFSObject CopyOf(ISFSObject obj)
        {
            return obj == null ? new SFSObject() : ((SFSObject)obj).DeepCopy();
        }
    }

    public class LoginRequest : BaseRequest
    {
        private readonly string _userName;
        private readonly string _password;
        private readonly string _zoneName;
        private readonly ISFSObject _params;

        public LoginRequest(string userName, string password = "", string zoneName = null, ISFSObject parameters = null)
        {
            _userName = userName ?? "";
            _password = password ?? "";
            _zoneName = zoneName;
            _params = parameters;
        }

        internal override Packet Build(SmartFox sfs)
        {
            var data = new SFSObject();
            data.PutUtfString("userName", _userName);
            data.PutUtfString("password", _password);
            data.PutUtfString("zone", _zoneName ?? sfs.Config?.Zone);
            data.PutSFSObject("params", CopyOf(_params));
            return new Packet("login", data);
        }
    }

    public class ExtensionRequest : BaseRequest
    {
        private readonly string _extCmd;
        private readonly ISFSObject _params;
        private readonly Room _room;

        /// <summary>
        /// The useUDP argument is ignored in this stub, unlike SmartFoxServer 2X, where it sends
        /// the extension request over UDP once UDP has been initialized.
        /// </summary>
        public ExtensionRequest(string extCmd, ISFSObject parameters = null, Room room = null, bool useUDP = false)
        {
            _extCmd = extCmd;
            _params = parameters;
            _room = room;
        }

        internal override Packet Build(SmartFox sfs)
        {
            var data = new SFSObject();
            data.PutUtfString("cmd", _extCmd);
            data.PutSFSObject("params", CopyOf(_params));
            data.PutInt("roomId", _room != null ? _room.Id : -1);
            return new Packet("ext", data);
        }
    }

    public class SubscribeRoomGroupRequest : BaseRequest
    {
        private readonly string _groupId;

        public SubscribeRoomGroupRequest(string groupId)
        {
            _groupId = groupId;
        }

        internal override Packet Build(SmartFox sfs)
        {
            var data = new SFSObject();
            data.PutUtfString("groupId", _groupId);
            return new Packet("subscribe", data);
        }
    }

    public class LeaveRoomRequest : BaseRequest
    {
        private readonly Room _room;

        public LeaveRoomRequest(Room room = null)
        {
            _room = room;
        }

        internal override Packet Build(SmartFox sfs)
        {
            var room = _room ?? sfs.LastJoinedRoom;
            if (room == null)
            {
                return null;
            }
            var data = new SFSObject();
            data.PutInt("roomId", room.Id);
            return new Packet("leave", data);
        }
    }

    public class SetUserVariablesRequest : BaseRequest
    {
        private readonly ICollection<UserVariable> _variables;

        public SetUserVariablesRequest(ICollection<UserVariable> userVariables)
        {
            _variables = userVariables;
        }

        internal override Packet Build(SmartFox sfs)
        {
            var vars = new SFSObject();
            foreach (var variable in _variables)
            {
                vars.Put(variable.Name, ((BaseVariable)variable).ToWrapper());
            }
            var data = new SFSObject();
            data.PutSFSObject("vars", vars);
            return new Packet("setUserVars", data);
        }
    }

    public class SetRoomVariablesRequest : BaseRequest
    {
        private readonly ICollection<RoomVariable> _variables;
        private readonly Room _room;

        public SetRoomVariablesRequest(ICollection<RoomVariable> roomVariables, Room room = null)
        {
            _variables = roomVariables;
            _room = room;
        }

        internal override Packet Build(SmartFox sfs)
        {
            var room = _room ?? sfs.LastJoinedRoom;
            if (room == null)
            {
                return null;
            }
            var vars = new SFSObject();
            foreach (var variable in _variables)
            {
                vars.Put(variable.Name, ((BaseVariable)variable).ToWrapper());
            }
            var data = new SFSObject();
            data.PutInt("roomId", room.Id);
            data.PutSFSObject("vars", vars);
            return new Packet("setRoomVars", data);
        }
    }
}
