// Replacement for the SmartFox client API (Sfs2X.Entities.Data): ISFSObject and SFSObject, a typed key/value object.
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        bool ContainsKey(string key);
        bool IsNull(string key);
        string[] GetKeys();
        int Size();
        void RemoveElement(string key);
        SFSDataWrapper GetData(string key);
        void Put(string key, SFSDataWrapper value);

        void PutNull(string key);
        void PutBool(string key, bool value);
        void PutByte(string key, byte value);
        void PutShort(string key, short value);
        void PutInt(string key, int value);
        void PutLong(string key, long value);
        void PutFloat(string key, float value);
        void PutDouble(string key, double value);
        void PutUtfString(string key, string value);
        void PutBoolArray(string key, bool[] value);
        void PutIntArray(string key, int[] value);
        void PutLongArray(string key, long[] value);
        void PutFloatArray(string key, float[] value);
        void PutDoubleArray(string key, double[] value);
        void PutUtfStringArray(string key, string[] value);
        void PutSFSArray(string key, ISFSArray value);
        void PutSFSObject(string key, ISFSObject value);

        bool GetBool(string key);
        byte GetByte(string key);
        short GetShort(string key);
        int GetInt(string key);
        long GetLong(string key);
        float GetFloat(string key);
        double GetDouble(string key);
        string GetUtfString(string key);
        bool[] GetBoolArray(string key);
        int[] GetIntArray(string key);
        long[] GetLongArray(string key);
        float[] GetFloatArray(string key);
        double[] GetDoubleArray(string key);
        string[] GetUtfStringArray(string key);
        ISFSArray GetSFSArray(string key);
        ISFSObject GetSFSObject(string key);

        string ToJson();
        string GetDump();
    }

    public class SFSObject : ISFSObject
    {
        private readonly OrderedDictionary<string, SFSDataWrapper> _data = new OrderedDictionary<string, SFSDataWrapper>();

        public static SFSObject NewInstance()
        {
            return new SFSObject();
        }

        public bool ContainsKey(string key)
        {
            return _data.ContainsKey(key);
        }

        public bool IsNull(string key)
        {
            return !_data.TryGetValue(key, out var w) || w.Type == SFSDataType.NULL;
        }

        public string[] GetKeys()
        {
            var keys = new string[_data.Count];
            _data.Keys.CopyTo(keys, 0);
            return keys;
        }

        public int Size()
        {
            return _data.Count;
        }

        public void RemoveElement(string key)
        {
            _data.Remove(key);
        }

        // Missing keys throw KeyNotFoundException.
        public SFSDataWrapper GetData(string key)
        {
            return _data[key];
        }

        public void Put(string key, SFSDataWrapper value)
        {
            _data[key] = value ?? new SFSDataWrapper(SFSDataType.NULL, null);
        }

        private void PutTyped(string key, SFSDataType type, object value)
        {
            _data[key] = value == null ? new SFSDataWrapper(SFSDataType.NULL, null) : new SFSDataWrapper(type, value);
        }

        private T GetTyped<T>(string key)
        {
            _data.TryGetValue(key, out var w);
            return SFSDataTools.Cast<T>(w);
        }

        public void PutNull(string key) { PutTyped(key, SFSDataType.NULL, null); }
        public void PutBool(string key, bool value) { PutTyped(key, SFSDataType.BOOL, value); }
        public void PutByte(string key, byte value) { PutTyped(key, SFSDataType.BYTE, value); }
        public void PutShort(string key, short value) { PutTyped(key, SFSDataType.SHORT, value); }
        public void PutInt(string key, int value) { PutTyped(key, SFSDataType.INT, value); }
        public void PutLong(string key, long value) { PutTyped(key, SFSDataType.LONG, value); }
        public void PutFloat(string key, float value) { PutTyped(key, SFSDataType.FLOAT, value); }
        public void PutDouble(string key, double value) { PutTyped(key, SFSDataType.DOUBLE, value); }
        public void PutUtfString(string key, string value) { PutTyped(key, SFSDataType.UTF_STRING, value); }
        public void PutBoolArray(string key, bool[] value) { PutTyped(key, SFSDataType.BOOL_ARRAY, value); }
        public void PutIntArray(string key, int[] value) { PutTyped(key, SFSDataType.INT_ARRAY, value); }
        public void PutLongArray(string key, long[] value) { PutTyped(key, SFSDataType.LONG_ARRAY, value); }
        public void PutFloatArray(string key, float[] value) { PutTyped(key, SFSDataType.FLOAT_ARRAY, value); }
        public void PutDoubleArray(string key, double[] value) { PutTyped(key, SFSDataType.DOUBLE_ARRAY, value); }
        public void PutUtfStringArray(string key, string[] value) { PutTyped(key, SFSDataType.UTF_STRING_ARRAY, value); }
        public void PutSFSArray(string key, ISFSArray value) { PutTyped(key, SFSDataType.SFS_ARRAY, value); }
        public void PutSFSObject(string key, ISFSObject value) { PutTyped(key, SFSDataType.SFS_OBJECT, value); }

        public bool GetBool(string key) { return GetTyped<bool>(key); }
        public byte GetByte(string key) { return GetTyped<byte>(key); }
        public short GetShort(string key) { return GetTyped<short>(key); }
        public int GetInt(string key) { return GetTyped<int>(key); }
        public long GetLong(string key) { return GetTyped<long>(key); }
        public float GetFloat(string key) { return GetTyped<float>(key); }
        public double GetDouble(string key) { return GetTyped<double>(key); }
        public string GetUtfString(string key) { return GetTyped<string>(key); }
        public bool[] GetBoolArray(string key) { return GetTyped<bool[]>(key); }
        public int[] GetIntArray(string key) { return GetTyped<int[]>(key); }
        public long[] GetLongArray(string key) { return GetTyped<long[]>(key); }
        public float[] GetFloatArray(string key) { return GetTyped<float[]>(key); }
        public double[] GetDoubleArray(string key) { return GetTyped<double[]>(key); }
        public string[] GetUtfStringArray(string key) { return GetTyped<string[]>(key); }
        public ISFSArray GetSFSArray(string key) { return GetTyped<ISFSArray>(key); }
        public ISFSObject GetSFSObject(string key) { return GetTyped<ISFSObject>(key); }

        // Independent copy: nothing mutable is shared with the original.
        public SFSObject DeepCopy()
        {
            var copy = new SFSObject();
            foreach (var pair in _data)
            {
                copy._data[pair.Key] = SFSDataTools.Copy(pair.Value);
            }
            return copy;
        }

        public string ToJson()
        {
            var writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            using (var json = new Newtonsoft.Json.JsonTextWriter(writer))
            {
                SFSDataTools.WriteObject(json, this);
            }
            return writer.ToString();
        }

        public string GetDump()
        {
            var lines = new System.Text.StringBuilder();
            foreach (var pair in _data)
            {
                lines.Append(pair.Key).Append(" (").Append(pair.Value.Type).Append("): ")
                    .Append(SFSDataTools.ValueToJson(pair.Value)).Append('\n');
            }
            return lines.ToString();
        }

        public override string ToString()
        {
            return ToJson();
        }
    }
}
