// Stand-in for UnityEngine (engine host): PlayerPrefs kept in a JSON file (UNITY_PLAYERPREFS, default under the home folder).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object gate = new object();
        private static Dictionary<string, JValue> values;
        private static string loadedPath;

        // The file the preferences live in.
        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Application.HomeDirectory(), ".config", "unity-standin", "playerprefs.json");
                }
                return path;
            }
        }

        private static Dictionary<string, JValue> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedPath != path)
                {
                    values = Load(path);
                    loadedPath = path;
                }
                return values;
            }
        }

        private static Dictionary<string, JValue> Load(string path)
        {
            var result = new Dictionary<string, JValue>();
            try
            {
                if (File.Exists(path))
                {
                    JObject root = JObject.Parse(File.ReadAllText(path));
                    foreach (KeyValuePair<string, JToken> pair in root)
                    {
                        if (pair.Value is JValue v)
                        {
                            result[pair.Key] = v;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs file " + path + " could not be read: " + e.Message);
            }
            return result;
        }

        public static void Save()
        {
            lock (gate)
            {
                string path = FilePath;
                var root = new JObject();
                foreach (KeyValuePair<string, JValue> pair in Values)
                {
                    root[pair.Key] = pair.Value;
                }
                try
                {
                    string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    string temp = path + ".tmp";
                    File.WriteAllText(temp, root.ToString(Formatting.Indented));
                    File.Move(temp, path, true);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("PlayerPrefs file " + path + " could not be written: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Every change is written to the file at once, and DeleteAll does the same. Unity keeps
        /// changes in memory and writes them only on Save or when the application quits.
        /// </summary>
        private static void Set(string key, JValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            lock (gate)
            {
                Values[key] = value;
            }
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Set(key, new JValue(value));
        }

        public static void SetString(string key, string value)
        {
            Set(key, new JValue(value ?? string.Empty));
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            lock (gate)
            {
                return key != null && Values.TryGetValue(key, out JValue v) && v.Type == JTokenType.Integer ? (int)(long)v.Value : defaultValue;
            }
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (gate)
            {
                return key != null && Values.TryGetValue(key, out JValue v) && v.Type == JTokenType.String ? (string)v.Value : defaultValue;
            }
        }

        public static bool HasKey(string key)
        {
            lock (gate)
            {
                return key != null && Values.ContainsKey(key);
            }
        }

        public static void DeleteAll()
        {
            lock (gate)
            {
                Values.Clear();
            }
            Save();
        }
    }
}
