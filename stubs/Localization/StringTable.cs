// Stand-in for Unity Localization (UnityEngine.Localization.Tables): string tables and their entries.
using System.Collections.Generic;

namespace UnityEngine.Localization.Tables
{
    public class StringTable
    {
        private readonly Dictionary<string, StringTableEntry> entries = new Dictionary<string, StringTableEntry>();

        internal StringTable(IDictionary<string, string> values)
        {
            foreach (var pair in values)
            {
                entries[pair.Key] = new StringTableEntry(pair.Value);
            }
        }

        // A key the table does not hold gives null.
        public StringTableEntry GetEntry(string key)
        {
            if (key == null) return null;
            return entries.TryGetValue(key, out var entry) ? entry : null;
        }
    }

    public class StringTableEntry
    {
        internal StringTableEntry(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
