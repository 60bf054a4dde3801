// Replacement for the SmartFox client API (Sfs2X.Entities.Data): typed value wrapper and data type codes.
using System;
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public enum SFSDataType
    {
        NULL = 0,
        BOOL = 1,
        BYTE = 2,
        SHORT = 3,
        INT = 4,
        LONG = 5,
        FLOAT = 6,
        DOUBLE = 7,
        UTF_STRING = 8,
        BOOL_ARRAY = 9,
        BYTE_ARRAY = 10,
        SHORT_ARRAY = 11,
        INT_ARRAY = 12,
        LONG_ARRAY = 13,
        FLOAT_ARRAY = 14,
        DOUBLE_ARRAY = 15,
        UTF_STRING_ARRAY = 16,
        SFS_ARRAY = 17,
        SFS_OBJECT = 18
    }

    public class SFSDataWrapper
    {
        public SFSDataWrapper(SFSDataType type, object data)
        {
            Type = type;
            Data = data;
        }

        public SFSDataWrapper(int type, object data) : this((SFSDataType)type, data)
        {
        }

        public SFSDataType Type { get; }

        public object Data { get; }

        public override string ToString()
        {
            return "(" + Type + ") " + SFSDataTools.ValueToJson(this);
        }
    }

    internal static class SFSDataTools
    {
        // Returns an independent copy of a wrapped value: nested objects, arrays and primitive arrays are copied.
        internal static SFSDataWrapper Copy(SFSDataWrapper wrapper)
        {
            if (wrapper == null)
            {
                return null;
            }
            switch (wrapper.Data)
            {
                case ISFSObject obj:
                    return new SFSDataWrapper(wrapper.Type, ((SFSObject)obj).DeepCopy());
                case ISFSArray arr:
                    return new SFSDataWrapper(wrapper.Type, ((SFSArray)arr).DeepCopy());
                case Array array:
                    return new SFSDataWrapper(wrapper.Type, array.Clone());
                default:
                    return new SFSDataWrapper(wrapper.Type, wrapper.Data);
            }
        }

        // Wraps a plain .NET value with the SmartFox type that matches it.
        internal static SFSDataWrapper Wrap(object value)
        {
            switch (value)
            {
                case null: return new SFSDataWrapper(SFSDataType.NULL, null);
                case bool _: return new SFSDataWrapper(SFSDataType.BOOL, value);
                case byte _: return new SFSDataWrapper(SFSDataType.BYTE, value);
                case short _: return new SFSDataWrapper(SFSDataType.SHORT, value);
                case int _: return new SFSDataWrapper(SFSDataType.INT, value);
                case long _: return new SFSDataWrapper(SFSDataType.LONG, value);
                case float _: return new SFSDataWrapper(SFSDataType.FLOAT, value);
                case double _: return new SFSDataWrapper(SFSDataType.DOUBLE, value);
                case string _: return new SFSDataWrapper(SFSDataType.UTF_STRING, value);
                case bool[] _: return new SFSDataWrapper(SFSDataType.BOOL_ARRAY, value);
                case byte[] _: return new SFSDataWrapper(SFSDataType.BYTE_ARRAY, value);
                case short[] _: return new SFSDataWrapper(SFSDataType.SHORT_ARRAY, value);
                case int[] _: return new SFSDataWrapper(SFSDataType.INT_ARRAY, value);
                case long[] _: return new SFSDataWrapper(SFSDataType.LONG_ARRAY, value);
                case float[] _: return new SFSDataWrapper(SFSDataType.FLOAT_ARRAY, value);
                case double[] _: return new SFSDataWrapper(SFSDataType.DOUBLE_ARRAY, value);
                case string[] _: return new SFSDataWrapper(SFSDataType.UTF_STRING_ARRAY, value);
                case ISFSArray _: return new SFSDataWrapper(SFSDataType.SFS_ARRAY, value);
                case ISFSObject _: return new SFSDataWrapper(SFSDataType.SFS_OBJECT, value);
                case SFSDataWrapper w: return w;
                default:
                    throw new ArgumentException("Unsupported SmartFox data type: " + value.GetType().FullName);
            }
        }

        // Casts the wrapped value the way a typed getter does: missing or null gives default, a wrong type throws.
        internal static T Cast<T>(SFSDataWrapper wrapper)
        {
            if (wrapper == null || wrapper.Data == null)
            {
                return default(T);
            }
            return (T)wrapper.Data;
        }

        internal static string ValueToJson(SFSDataWrapper wrapper)
        {
            var writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            using (var json = new Newtonsoft.Json.JsonTextWriter(writer))
            {
                WriteValue(json, wrapper);
            }
            return writer.ToString();
        }

        internal static void WriteObject(Newtonsoft.Json.JsonWriter json, SFSObject obj)
        {
            json.WriteStartObject();
            foreach (var key in obj.GetKeys())
            {
                json.WritePropertyName(key);
                WriteValue(json, obj.GetData(key));
            }
            json.WriteEndObject();
        }

        internal static void WriteArray(Newtonsoft.Json.JsonWriter json, SFSArray arr)
        {
            json.WriteStartArray();
            for (int i = 0; i < arr.Count; i++)
            {
                WriteValue(json, arr.GetWrappedElementAt(i));
            }
            json.WriteEndArray();
        }

        internal static void WriteValue(Newtonsoft.Json.JsonWriter json, SFSDataWrapper wrapper)
        {
            object data = wrapper?.Data;
            switch (data)
            {
                case null:
                    json.WriteNull();
                    break;
                case SFSObject obj:
                    WriteObject(json, obj);
                    break;
                case SFSArray arr:
                    WriteArray(json, arr);
                    break;
                case string s:
                    json.WriteValue(s);
                    break;
                case Array array:
                    json.WriteStartArray();
                    foreach (var item in array)
                    {
                        json.WriteValue(item);
                    }
                    json.WriteEndArray();
                    break;
                default:
                    json.WriteValue(data);
                    break;
            }
        }
    }
}
