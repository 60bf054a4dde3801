// Stand-in for UnityEngine (engine host): registry of live objects, activation, lifecycle and destruction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> strongAssets = new List<Object>();
        private static readonly List<WeakReference<Object>> weakAssets = new List<WeakReference<Object>>();
        private static readonly List<(Object Target, float Time)> pendingDestroys = new List<(Object, float)>();
        private static int weakPrune;

        // While above zero (a scene or batch being built), Awake/OnEnable wait until the build ends.
        internal static int suspendDepth;

        // Number of prefab assets made so far (their children are skipped by scene searches).
        internal static int assetObjects;

        // Builds a set of objects as a scene does: every object exists and has its fields before any Awake/OnEnable.
        internal static void Batch(Action build)
        {
            suspendDepth++;
            try
            {
                build();
            }
            finally
            {
                suspendDepth--;
            }
            if (suspendDepth == 0)
            {
                foreach (GameObject g in objects.ToArray())
                {
                    if (!g.destroyed && g.transform.parentTransform == null && g.activeInHierarchy)
                    {
                        Activate(g);
                    }
                }
            }
        }

        internal static void Reset()
        {
            // Live objects go as on a scene unload (OnDisable, OnDestroy), so the handlers they hang
            // on static events go with them.
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.destroyed && g.transform.parentTransform == null)
                {
                    DestroyGameObject(g);
                }
            }
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            behaviours.Clear();
            suspendDepth = 0;
            assetObjects = 0;
            strongAssets.Clear();
            weakAssets.Clear();
            pendingDestroys.Clear();
        }

        internal static void RegisterGameObject(GameObject go)
        {
            objects.Add(go);
        }

        internal static void RegisterAsset(Object asset)
        {
            if (asset is ScriptableObject)
            {
                strongAssets.Add(asset);
                return;
            }
            weakAssets.Add(new WeakReference<Object>(asset));
            if (++weakPrune >= 1024)
            {
                weakPrune = 0;
                weakAssets.RemoveAll(w => !w.TryGetTarget(out Object o) || o.destroyed);
            }
        }

        // A blank asset is held weakly: it lives as long as the fields that use it.
        internal static void MarkPlaceholder(Object asset)
        {
            asset.isPlaceholder = true;
            if (strongAssets.Remove(asset))
            {
                weakAssets.Add(new WeakReference<Object>(asset));
            }
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            if (assetObjects == 0)
            {
                return objects.Where(g => !g.destroyed && !g.underConstruction).ToArray();
            }
            return objects.Where(g => !g.destroyed && !g.underConstruction && !g.transform.root.gameObject.isAsset).ToArray();
        }

        internal static IEnumerable<Object> Assets()
        {
            foreach (Object o in strongAssets.ToArray())
            {
                if (!o.destroyed)
                {
                    yield return o;
                }
            }
            foreach (WeakReference<Object> w in weakAssets.ToArray())
            {
                if (w.TryGetTarget(out Object o) && !o.destroyed)
                {
                    yield return o;
                }
            }
        }

        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (GameObject g in objects)
            {
                if (g.cachedTransform == t)
                {
                    return i;
                }
                if (!g.destroyed && g.cachedTransform.parentTransform == null)
                {
                    i++;
                }
            }
            return 0;
        }

        // Objects of the type among scene objects (components and game objects); assets too when includeAssets.
        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive, bool includeAssets = false)
        {
            var found = new List<Object>();
            foreach (GameObject g in LiveObjects())
            {
                bool active = g.activeInHierarchy;
                if (!active && !includeInactive)
                {
                    continue;
                }
                if (type.IsInstanceOfType(g))
                {
                    found.Add(g);
                }
                foreach (Component c in g.components.ToArray())
                {
                    if (Object.IsAlive(c) && type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            if (includeAssets || typeof(ScriptableObject).IsAssignableFrom(type) || !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                foreach (Object o in Assets())
                {
                    if (type.IsInstanceOfType(o))
                    {
                        found.Add(o);
                    }
                }
            }
            return found.OrderBy(o => o.isPlaceholder || (o is Component c && c.owner != null && c.owner.isPlaceholder)).ToList();
        }

        internal static Component AddComponent(GameObject go, Type type, bool activate, int placeholderDepth)
        {
            if (!Object.IsAlive(go))
            {
                throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            }
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                return go.transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
            }
            Placeholders.Fill(c, placeholderDepth);
            if (activate && go.activeInHierarchy)
            {
                ActivateComponent(c);
            }
            return c;
        }

        // Awake (once) and OnEnable for a component whose object is active.
        internal static void ActivateComponent(Component c)
        {
            if (!(c is MonoBehaviour mb) || !Object.IsAlive(mb) || suspendDepth > 0)
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Send(mb, "Awake");
            }
            if (Object.IsAlive(mb) && mb.enabledState && !mb.enableSent && mb.gameObject.activeInHierarchy)
            {
                mb.enableSent = true;
                Messages.Send(mb, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy || suspendDepth > 0)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                if (c.owner == go)
                {
                    ActivateComponent(c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active && go.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    Scheduler.StopAll(mb);
                    if (mb.enableSent)
                    {
                        mb.enableSent = false;
                        Messages.Send(mb, "OnDisable");
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledState == value)
            {
                return;
            }
            b.enabledState = value;
            if (b.destroyed || !(b is MonoBehaviour mb) || mb.owner == null || !mb.owner.activeInHierarchy)
            {
                return;
            }
            if (value)
            {
                ActivateComponent(mb);
            }
            else if (mb.enableSent)
            {
                mb.enableSent = false;
                Messages.Send(mb, "OnDisable");
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!Object.IsAlive(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            obj.destroyQueued = true;
            pendingDestroys.Add((obj, delay > 0f ? Time.time + delay : float.NegativeInfinity));
        }

        internal static void FlushDestroys()
        {
            for (int guard = 0; guard < 100 && pendingDestroys.Count > 0; guard++)
            {
                var due = pendingDestroys.Where(p => p.Time <= Time.time).ToList();
                if (due.Count == 0)
                {
                    return;
                }
                pendingDestroys.RemoveAll(p => p.Time <= Time.time);
                foreach (var p in due)
                {
                    DestroyNow(p.Target);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (obj is Transform t)
            {
                DestroyGameObject(t.gameObject);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c, true);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            if (go.activeInHierarchy)
            {
                Deactivate(go);
            }
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is Transform))
                    {
                        DestroyComponent(c, false);
                    }
                }
            }
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                g.cachedTransform.destroyed = true;
            }
            go.transform.parentTransform?.children.Remove(go.transform);
            objects.RemoveAll(o => o.destroyed);
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Collect(child.gameObject, all);
            }
        }

        private static void DestroyComponent(Component c, bool detach)
        {
            if (c.destroyed)
            {
                return;
            }
            if (c is MonoBehaviour mb)
            {
                Scheduler.StopAll(mb);
                Scheduler.CancelInvoke(mb, null);
                if (mb.enableSent)
                {
                    mb.enableSent = false;
                    Messages.Send(mb, "OnDisable");
                }
                if (mb.awoken)
                {
                    Messages.Send(mb, "OnDestroy");
                }
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            if (detach)
            {
                c.owner?.components.Remove(c);
            }
        }

        // Start for every enabled, active behaviour that has not started yet.
        internal static void RunStarts()
        {
            for (int pass = 0; pass < 20; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (!mb.started && mb.awoken && mb.enableSent && !mb.destroyed && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        any = true;
                        Messages.Send(mb, "Start");
                    }
                }
                if (!any)
                {
                    return;
                }
            }
        }

        internal static void RunMessage(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    Messages.Send(mb, message);
                }
            }
        }

        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy)
                {
                    Messages.Send(mb, message, args);
                }
            }
        }

        internal static void UnloadScene()
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.destroyed && g.transform.parentTransform == null && !g.keepOnLoad)
                {
                    DestroyGameObject(g);
                }
            }
            pendingDestroys.RemoveAll(p => !Object.IsAlive(p.Target));
        }
    }
}
