// Replacement for the SmartFox client API (Sfs2X.Entities): the client's view of users and rooms.
using System.Collections.Generic;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities
{
    public class User
    {
        private readonly List<UserVariable> _variables = new List<UserVariable>();

        internal User(int id, string name, bool isItMe)
        {
            Id = id;
            Name = name;
            IsItMe = isItMe;
        }

        public int Id { get; }

        public string Name { get; }

        public bool IsItMe { get; }

        // A snapshot list, so callers may change variables while walking it.
        public List<UserVariable> GetVariables()
        {
            return new List<UserVariable>(_variables);
        }

        public UserVariable GetVariable(string name)
        {
            return _variables.Find(v => v.Name == name);
        }

        public bool ContainsVariable(string name)
        {
            return _variables.Exists(v => v.Name == name);
        }

        // A variable with a null value removes the one of that name.
        public void SetVariable(UserVariable userVariable)
        {
            if (userVariable == null)
            {
                return;
            }
            int index = _variables.FindIndex(v => v.Name == userVariable.Name);
            if (userVariable.IsNull())
            {
                if (index >= 0)
                {
                    _variables.RemoveAt(index);
                }
            }
            else if (index >= 0)
            {
                _variables[index] = userVariable;
            }
            else
            {
                _variables.Add(userVariable);
            }
        }

        public void SetVariables(ICollection<UserVariable> userVariables)
        {
            foreach (var variable in userVariables)
            {
                SetVariable(variable);
            }
        }

        public override string ToString()
        {
            return "[User: " + Name + ", Id: " + Id + ", isMe: " + IsItMe + "]";
        }
    }

    public class Room
    {
        private readonly List<RoomVariable> _variables = new List<RoomVariable>();
        private readonly List<User> _users = new List<User>();
        private int _userCount;

        internal Room(int id, string name, string groupId)
        {
            Id = id;
            Name = name;
            GroupId = groupId;
        }

        public int Id { get; }

        public string Name { get; }

        public string GroupId { get; }

        public bool IsJoined { get; internal set; }

        public int MaxUsers { get; internal set; }

        // Joined rooms count their user list; other rooms the count the server reports.
        public int UserCount
        {
            get { return IsJoined ? _users.Count : _userCount; }
            internal set { _userCount = value; }
        }

        public List<User> UserList
        {
            get { return new List<User>(_users); }
        }

        /// <summary>
        /// Returns every user in the room, the same list as UserList; in the SmartFox API
        /// PlayerList holds only the users who are players in a game room and leaves spectators
        /// out.
        /// </summary>
        public List<User> PlayerList
        {
            get { return new List<User>(_users); }
        }

        public User GetUserByName(string name)
        {
            return _users.Find(u => u.Name == name);
        }

        public User GetUserById(int id)
        {
            return _users.Find(u => u.Id == id);
        }

        public bool ContainsUser(User user)
        {
            return _users.Contains(user);
        }

        public void AddUser(User user)
        {
            if (!_users.Contains(user))
            {
                _users.Add(user);
            }
        }

        public void RemoveUser(User user)
        {
            _users.Remove(user);
        }

        internal void ClearUsers()
        {
            _users.Clear();
        }

        public List<RoomVariable> GetVariables()
        {
            return new List<RoomVariable>(_variables);
        }

        public RoomVariable GetVariable(string name)
        {
            return _variables.Find(v => v.Name == name);
        }

        public bool ContainsVariable(string name)
        {
            return _variables.Exists(v => v.Name == name);
        }

        // A variable with a null value removes the one of that name.
        public void SetVariable(RoomVariable roomVariable)
        {
            if (roomVariable == null)
            {
                return;
            }
            int index = _variables.FindIndex(v => v.Name == roomVariable.Name);
            if (roomVariable.IsNull())
            {
                if (index >= 0)
                {
                    _variables.RemoveAt(index);
                }
            }
            else if (index >= 0)
            {
                _variables[index] = roomVariable;
            }
            else
            {
                _variables.Add(roomVariable);
            }
        }

        public void SetVariables(ICollection<RoomVariable> roomVariables)
        {
            foreach (var variable in roomVariables)
            {
                SetVariable(variable);
            }
        }

        public override string ToString()
        {
            return "[Room: " + Name + ", Id: " + Id + ", GroupId: " + GroupId + "]";
        }
    }
}
