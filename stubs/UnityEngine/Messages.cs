// Stand-in for UnityEngine (engine host): finds and sends Unity messages (Awake, Start, Update...) by reflection.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly ConcurrentDictionary<(Type, string, int), MethodInfo> cache = new ConcurrentDictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            return cache.GetOrAdd((type, name, argCount), key => Lookup(key.Item1, key.Item2, key.Item3));
        }

        private static MethodInfo Lookup(Type type, string name, int argCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
                    {
                        return m;
                    }
                }
            }
            return null;
        }

        internal static bool Has(Object target, string name)
        {
            return Find(target.GetType(), name, 0) != null;
        }

        // Sends a message; returns the method's result. Exceptions are logged as Unity does.
        internal static object Send(Object target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null)
            {
                return null;
            }
            try
            {
                object result = m.Invoke(target, args.Length == 0 ? null : args);
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                {
                    if (mb.gameObject != null && mb.gameObject.activeInHierarchy)
                    {
                        Scheduler.Start(mb, routine, null, name);
                    }
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target);
            }
            catch (Exception e)
            {
                Debug.LogException(e, target);
            }
            return null;
        }

        internal static IEnumerator CallCoroutineByName(MonoBehaviour target, string name, object value)
        {
            MethodInfo m = value == null ? Find(target.GetType(), name, 0) ?? Find(target.GetType(), name, 1) : Find(target.GetType(), name, 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                return (IEnumerator)m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target);
                return null;
            }
        }
    }
}
