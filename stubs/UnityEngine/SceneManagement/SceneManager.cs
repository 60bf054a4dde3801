// Stand-in for UnityEngine.SceneManagement (engine host): scenes built by host-registered builders, loaded at the end of a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene : IEquatable<Scene>
    {
        internal int handle;
        internal string sceneName;
        internal int index;

        public string name
        {
            get { return sceneName ?? string.Empty; }
        }

        public int buildIndex
        {
            get { return index; }
        }

        public bool IsValid()
        {
            return handle != 0;
        }

        public bool Equals(Scene other)
        {
            return handle == other.handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene s && Equals(s);
        }

        public override int GetHashCode()
        {
            return handle;
        }

        public static bool operator ==(Scene a, Scene b)
        {
            return a.handle == b.handle;
        }

        public static bool operator !=(Scene a, Scene b)
        {
            return a.handle != b.handle;
        }
    }

    public static class SceneManager
    {
        private sealed class Entry
        {
            internal string Name;
            internal int Index;
            internal Action Build;
        }

        private static readonly List<Entry> registered = new List<Entry>();
        private static Entry pending;
        private static Scene active;
        private static int nextHandle = 1;

        internal static int activeHandle
        {
            get { return active.handle; }
        }

        internal static void Register(string name, int buildIndex, Action build)
        {
            registered.RemoveAll(e => e.Name == name || e.Index == buildIndex);
            registered.Add(new Entry { Name = name, Index = buildIndex, Build = build });
        }

        public static Scene GetActiveScene()
        {
            // Before the first load this gives a default scene that is not valid, with an empty
            // name and build index 0, while in a running Unity player a scene is always loaded.
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            Queue(Find(sceneName), "'" + sceneName + "'");
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Queue(registered.FirstOrDefault(e => e.Index == sceneBuildIndex), "with build index " + sceneBuildIndex);
        }

        private static Entry Find(string sceneName)
        {
            if (sceneName == null)
            {
                return null;
            }
            // The folder part is dropped, so any path ending in a registered scene's name matches
            // it, while Unity matches a path against the scene's full path in the build settings.
            string shortName = sceneName.Replace('\\', '/');
            int slash = shortName.LastIndexOf('/');
            if (slash >= 0)
            {
                shortName = shortName.Substring(slash + 1);
            }
            if (shortName.EndsWith(".unity", StringComparison.OrdinalIgnoreCase))
            {
                shortName = shortName.Substring(0, shortName.Length - 6);
            }
            return registered.FirstOrDefault(e => e.Name == shortName)
                ?? registered.FirstOrDefault(e => string.Equals(e.Name, shortName, StringComparison.OrdinalIgnoreCase));
        }

        private static void Queue(Entry entry, string what)
        {
            if (entry == null)
            {
                Debug.LogError("Scene " + what + " couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            pending = entry;
        }

        // Unloads the active scene (keeping DontDestroyOnLoad objects) and builds the pending one;
        // its objects get Awake/OnEnable once all of them exist, Start in the next frame.
        internal static void RunPendingLoad()
        {
            for (int guard = 0; guard < 10 && pending != null; guard++)
            {
                Entry entry = pending;
                pending = null;
                World.UnloadScene();
                active = new Scene { handle = nextHandle++, sceneName = entry.Name, index = entry.Index };
                try
                {
                    World.Batch(() => entry.Build?.Invoke());
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void Reset()
        {
            registered.Clear();
            pending = null;
            active = default(Scene);
            nextHandle = 1;
        }
    }
}
