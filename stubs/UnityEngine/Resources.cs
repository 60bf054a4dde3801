// Stand-in for UnityEngine (engine host): Resources (host-registered assets, else a blank asset of the asked type), GUIUtility.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<(string, Type), Object> blanks = new Dictionary<(string, Type), Object>();

        internal static void Register(string path, Object asset)
        {
            registered[Normalize(path)] = asset;
        }

        internal static void Reset()
        {
            registered.Clear();
            blanks.Clear();
        }

        private static string Normalize(string path)
        {
            return (path ?? string.Empty).Replace('\\', '/').Trim('/');
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = Normalize(path);
            if (registered.TryGetValue(key, out Object asset) && Object.IsAlive(asset))
            {
                if (systemTypeInstance.IsInstanceOfType(asset))
                {
                    return asset;
                }
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance))
                {
                    return go.GetComponent(systemTypeInstance);
                }
                return null;
            }
            // Where Unity returns null for a path that holds no asset, this stub makes a blank
            // object of the asked type. A request for plain Object gets a GameObject. Each blank
            // is cached by path and type, so later loads return the same one until it is
            // destroyed.
            Type type = systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance;
            if (blanks.TryGetValue((key, type), out Object blank) && Object.IsAlive(blank))
            {
                return blank;
            }
            blank = MakeBlank(key, type);
            if (blank != null)
            {
                blanks[(key, type)] = blank;
            }
            return blank;
        }

        private static Object MakeBlank(string path, Type type)
        {
            string name = path.Contains('/') ? path.Substring(path.LastIndexOf('/') + 1) : path;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = EngineHost.CreatePrefab(name);
                if (type == typeof(GameObject))
                {
                    return go;
                }
                if (typeof(Transform).IsAssignableFrom(type))
                {
                    return go.transform;
                }
                if (type.IsAbstract)
                {
                    return null;
                }
                // A blank prefab carries the engine components its script fetches, as a made prefab does.
                Component component = go.AddComponent(type);
                Siblings.AddTo(go);
                return component;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject so = type.IsAbstract ? null : ScriptableObject.CreateInstance(type);
                if (so != null)
                {
                    so.name = name;
                }
                return so;
            }
            if (type.IsAbstract || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
            {
                return null;
            }
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        // Every loaded object of the type: scene objects (active or not), prefabs and assets.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return World.FindObjects(typeof(T), true, true).Distinct().Cast<T>().ToArray();
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return World.FindObjects(type, true, true).Distinct().ToArray();
        }

    }

    public class GUIUtility
    {
        /// <summary>
        /// The copy buffer is only a string held by this process, while Unity's systemCopyBuffer
        /// reads and writes the operating system clipboard.
        /// </summary>
        private static string copyBuffer = string.Empty;

        public static string systemCopyBuffer
        {
            get { return copyBuffer; }
            set { copyBuffer = value ?? string.Empty; }
        }
    }
}
