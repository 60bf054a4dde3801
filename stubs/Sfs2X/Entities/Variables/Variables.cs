// Replacement for the SmartFox client API (Sfs2X.Entities.Variables): user and room variables with typed values.
using System;
using Sfs2X.Entities.Data;

namespace Sfs2X.Entities.Variables
{
    public enum VariableType
    {
        NULL = 0,
        BOOL = 1,
        INT = 2,
        DOUBLE = 3,
        STRING = 4,
        OBJECT = 5,
        ARRAY = 6
    }

    public interface Variable
    {
        string Name { get; }
        VariableType Type { get; }
        object Value { get; }
        bool GetBoolValue();
        int GetIntValue();
        double GetDoubleValue();
        string GetStringValue();
        ISFSObject GetSFSObjectValue();
        ISFSArray GetSFSArrayValue();
        bool IsNull();
    }

    public interface UserVariable : Variable
    {
        bool IsPrivate { get; set; }
    }

    public interface RoomVariable : Variable
    {
        bool IsPrivate { get; set; }
        bool IsPersistent { get; set; }
    }

    public abstract class BaseVariable : Variable
    {
        protected BaseVariable(string name, object val)
        {
            Name = name;
            Type = TypeOf(val);
            Value = val;
        }

        public string Name { get; }

        public VariableType Type { get; }

        public object Value { get; }

        public bool GetBoolValue() { return Get<bool>(); }
        public int GetIntValue() { return Get<int>(); }
        public double GetDoubleValue() { return Get<double>(); }
        public string GetStringValue() { return Get<string>(); }
        public ISFSObject GetSFSObjectValue() { return Get<ISFSObject>(); }
        public ISFSArray GetSFSArrayValue() { return Get<ISFSArray>(); }

        public bool IsNull()
        {
            return Type == VariableType.NULL;
        }

        private T Get<T>()
        {
            return Value == null ? default(T) : (T)Value;
        }

        // Variables hold null, bool, int, double, string, SFSObject or SFSArray; anything else is refused.
        internal static VariableType TypeOf(object val)
        {
            switch (val)
            {
                case null: return VariableType.NULL;
                case bool _: return VariableType.BOOL;
                case int _: return VariableType.INT;
                case double _: return VariableType.DOUBLE;
                case string _: return VariableType.STRING;
                case ISFSObject _: return VariableType.OBJECT;
                case ISFSArray _: return VariableType.ARRAY;
                default:
                    throw new ArgumentException("Unsupported variable value type: " + val.GetType().FullName
                        + " (use bool, int, double, string, SFSObject or SFSArray)");
            }
        }

        // The value as an independent wrapped copy, for sending.
        internal SFSDataWrapper ToWrapper()
        {
            return SFSDataTools.Copy(SFSDataTools.Wrap(Value));
        }

        public override string ToString()
        {
            return "[" + GetType().Name + ": " + Name + ", type: " + Type + ", value: " + Value + "]";
        }
    }

    public class SFSUserVariable : BaseVariable, UserVariable
    {
        public SFSUserVariable(string name, object val) : base(name, val)
        {
        }

        public bool IsPrivate { get; set; }
    }

    public class SFSRoomVariable : BaseVariable, RoomVariable
    {
        public SFSRoomVariable(string name, object val) : base(name, val)
        {
        }

        public bool IsPrivate { get; set; }

        public bool IsPersistent { get; set; }
    }
}
