// Stand-in for UnityEngine (engine host): ScriptableObject assets created at run time.
using System;
using System.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Debug.LogError("Instance of " + type + " couldn't be created.");
                return null;
            }
            var so = (ScriptableObject)Placeholders.New(type);
            Placeholders.Fill(so, Placeholders.MaxDepth - 1);
            Messages.Send(so, "Awake");
            Messages.Send(so, "OnEnable");
            return so;
        }

        public static ScriptableObject CreateInstance(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(className, false))
                .FirstOrDefault(t => t != null);
            return CreateInstance(type);
        }

        public void SetDirty()
        {
        }
    }
}
