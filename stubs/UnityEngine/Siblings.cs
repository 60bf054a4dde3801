// Stand-in for UnityEngine (engine host): finds the engine components a project component fetches with GetComponent<T>(), for hosts building scenes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Siblings
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly ConcurrentDictionary<Type, Type[]> cache = new ConcurrentDictionary<Type, Type[]>();

        // Engine, UI and TMPro component types named in GetComponent<T>() calls in the type's code
        // (its methods, lambdas, iterators and async methods, and those of its project base types).
        internal static Type[] Needed(Type type)
        {
            return cache.GetOrAdd(type, t =>
            {
                var found = new List<Type>();
                for (Type k = t; k != null && k != typeof(object) && !SerializedFields.IsEngineType(k); k = k.BaseType)
                {
                    Scan(k, found);
                }
                return found.Distinct().ToArray();
            });
        }

        private static void Scan(Type type, List<Type> found)
        {
            foreach (MethodBase m in type.GetMethods(Flags).Cast<MethodBase>().Concat(type.GetConstructors(Flags)))
            {
                ScanMethod(type, m, found);
            }
            foreach (Type nested in type.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                Scan(nested, found);
            }
        }

        private static void ScanMethod(Type type, MethodBase m, List<Type> found)
        {
            byte[] il;
            try
            {
                il = m.GetMethodBody()?.GetILAsByteArray();
            }
            catch (Exception)
            {
                return;
            }
            if (il == null)
            {
                return;
            }
            Type[] typeArgs = type.IsGenericType ? type.GetGenericArguments() : null;
            Type[] methodArgs = m.IsGenericMethod ? m.GetGenericArguments() : null;
            for (int i = 0; i + 4 < il.Length; i++)
            {
                if (il[i] != 0x28 && il[i] != 0x6F)
                {
                    continue;
                }
                int token = BitConverter.ToInt32(il, i + 1);
                if ((token >> 24) != 0x2B)
                {
                    continue;
                }
                MethodBase target;
                try
                {
                    target = type.Module.ResolveMethod(token, typeArgs, methodArgs);
                }
                catch (Exception)
                {
                    continue;
                }
                if (target is MethodInfo mi && mi.IsGenericMethod && mi.Name == "GetComponent" && mi.GetParameters().Length == 0
                    && (mi.DeclaringType == typeof(Component) || mi.DeclaringType == typeof(GameObject)))
                {
                    Type wanted = mi.GetGenericArguments()[0];
                    if (typeof(Component).IsAssignableFrom(wanted) && !wanted.IsAbstract && SerializedFields.IsEngineType(wanted)
                        && !typeof(Transform).IsAssignableFrom(wanted))
                    {
                        found.Add(wanted);
                    }
                }
            }
        }

        internal static void AddTo(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || SerializedFields.IsEngineType(c.GetType()))
                {
                    continue;
                }
                foreach (Type t in Needed(c.GetType()))
                {
                    if (go.GetComponent(t) == null)
                    {
                        World.AddComponent(go, t, true, 0);
                    }
                }
            }
        }
    }
}
