// Replacement for the SmartFox client API (Sfs2X.Entities.Data): ISFSArray and SFSArray, a typed list.
using System.Collections;
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public interface ISFSArray : IEnumerable
    {
        int Count { get; }
        int Size();
        bool IsNull(int index);
        void RemoveElementAt(int index);
        SFSDataWrapper GetWrappedElementAt(int index);
        object GetElementAt(int index);
        void Add(SFSDataWrapper wrappedObject);

        void AddNull();
        void AddBool(bool value);
        void AddByte(byte value);
        void AddShort(short value);
        void AddInt(int value);
        void AddLong(long value);
        void AddFloat(float value);
        void AddDouble(double value);
        void AddUtfString(string value);
        void AddIntArray(int[] value);
        void AddSFSArray(ISFSArray value);
        void AddSFSObject(ISFSObject value);

        bool GetBool(int index);
        byte GetByte(int index);
        short GetShort(int index);
        int GetInt(int index);
        long GetLong(int index);
        float GetFloat(int index);
        double GetDouble(int index);
        string GetUtfString(int index);
        int[] GetIntArray(int index);
        ISFSArray GetSFSArray(int index);
        ISFSObject GetSFSObject(int index);

        string ToJson();
    }

    public class SFSArray : ISFSArray
    {
        private readonly List<SFSDataWrapper> _items = new List<SFSDataWrapper>();

        public static SFSArray NewInstance()
        {
            return new SFSArray();
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public int Size()
        {
            return _items.Count;
        }

        public bool IsNull(int index)
        {
            return index < 0 || index >= _items.Count || _items[index].Type == SFSDataType.NULL;
        }

        public void RemoveElementAt(int index)
        {
            _items.RemoveAt(index);
        }

        public SFSDataWrapper GetWrappedElementAt(int index)
        {
            return _items[index];
        }

        public object GetElementAt(int index)
        {
            return _items[index].Data;
        }

        public void Add(SFSDataWrapper wrappedObject)
        {
            _items.Add(wrappedObject ?? new SFSDataWrapper(SFSDataType.NULL, null));
        }

        private void AddTyped(SFSDataType type, object value)
        {
            _items.Add(value == null ? new SFSDataWrapper(SFSDataType.NULL, null) : new SFSDataWrapper(type, value));
        }

        private T GetTyped<T>(int index)
        {
            return SFSDataTools.Cast<T>(_items[index]);
        }

        public void AddNull() { AddTyped(SFSDataType.NULL, null); }
        public void AddBool(bool value) { AddTyped(SFSDataType.BOOL, value); }
        public void AddByte(byte value) { AddTyped(SFSDataType.BYTE, value); }
        public void AddShort(short value) { AddTyped(SFSDataType.SHORT, value); }
        public void AddInt(int value) { AddTyped(SFSDataType.INT, value); }
        public void AddLong(long value) { AddTyped(SFSDataType.LONG, value); }
        public void AddFloat(float value) { AddTyped(SFSDataType.FLOAT, value); }
        public void AddDouble(double value) { AddTyped(SFSDataType.DOUBLE, value); }
        public void AddUtfString(string value) { AddTyped(SFSDataType.UTF_STRING, value); }
        public void AddIntArray(int[] value) { AddTyped(SFSDataType.INT_ARRAY, value); }
        public void AddSFSArray(ISFSArray value) { AddTyped(SFSDataType.SFS_ARRAY, value); }
        public void AddSFSObject(ISFSObject value) { AddTyped(SFSDataType.SFS_OBJECT, value); }

        public bool GetBool(int index) { return GetTyped<bool>(index); }
        public byte GetByte(int index) { return GetTyped<byte>(index); }
        public short GetShort(int index) { return GetTyped<short>(index); }
        public int GetInt(int index) { return GetTyped<int>(index); }
        public long GetLong(int index) { return GetTyped<long>(index); }
        public float GetFloat(int index) { return GetTyped<float>(index); }
        public double GetDouble(int index) { return GetTyped<double>(index); }
        public string GetUtfString(int index) { return GetTyped<string>(index); }
        public int[] GetIntArray(int index) { return GetTyped<int[]>(index); }
        public ISFSArray GetSFSArray(int index) { return GetTyped<ISFSArray>(index); }
        public ISFSObject GetSFSObject(int index) { return GetTyped<ISFSObject>(index); }

        public IEnumerator GetEnumerator()
        {
            foreach (var item in _items)
            {
                yield return item.Data;
            }
        }

        public SFSArray DeepCopy()
        {
            var copy = new SFSArray();
            foreach (var item in _items)
            {
                copy._items.Add(SFSDataTools.Copy(item));
            }
            return copy;
        }

        public string ToJson()
        {
            var writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            using (var json = new Newtonsoft.Json.JsonTextWriter(writer))
            {
                SFSDataTools.WriteArray(json, this);
            }
            return writer.ToString();
        }

        public override string ToString()
        {
            return ToJson();
        }
    }
}
