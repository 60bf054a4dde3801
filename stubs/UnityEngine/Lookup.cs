// Stand-in for UnityEngine (engine host): component lookup on an object, its children and its parents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Lookup
    {
        internal static Component First(GameObject go, Type type)
        {
            if (!Object.IsAlive(go))
            {
                throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            }
            foreach (Component c in go.components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        internal static List<Component> OnObject(GameObject go, Type type)
        {
            // Unlike First and InChildren, this never checks that go is alive, so GetComponents on
            // a destroyed GameObject returns a list here, where Unity throws
            // MissingReferenceException.
            var list = new List<Component>();
            foreach (Component c in go.components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
            return list;
        }

        internal static List<Component> InChildren(GameObject go, Type type, bool includeInactive)
        {
            var list = new List<Component>();
            if (!Object.IsAlive(go))
            {
                throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            }
            Walk(go, type, includeInactive, list);
            return list;
        }

        private static void Walk(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            list.AddRange(OnObject(go, type));
            foreach (Transform child in go.transform.children)
            {
                if (!child.destroyed)
                {
                    Walk(child.gameObject, type, includeInactive, list);
                }
            }
        }

        internal static List<Component> InParent(GameObject go, Type type, bool includeInactive)
        {
            var list = new List<Component>();
            for (Transform t = go.transform; t != null; t = t.parentTransform)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    list.AddRange(OnObject(t.gameObject, type));
                }
            }
            return list;
        }
    }
}
