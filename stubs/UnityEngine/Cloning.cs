// Stand-in for UnityEngine (engine host): serialized-field rules, blank placeholders for scene references, Instantiate copies.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly Assembly EngineAssembly = typeof(Object).Assembly;

        private static readonly HashSet<Type> CoreTypes = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject),
            typeof(GameObject), typeof(Transform), typeof(RectTransform)
        };

        private static readonly ConcurrentDictionary<Type, FieldInfo[]> serialized = new ConcurrentDictionary<Type, FieldInfo[]>();
        private static readonly ConcurrentDictionary<Type, FieldInfo[]> copied = new ConcurrentDictionary<Type, FieldInfo[]>();

        internal static bool IsEngineType(Type t)
        {
            return t.Assembly == EngineAssembly;
        }

        private static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && !CoreTypes.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (!f.IsStatic && !f.IsLiteral)
                    {
                        yield return f;
                    }
                }
            }
        }

        // Fields Unity would serialize on a project type: public or [SerializeField], of a serializable type.
        internal static FieldInfo[] Serialized(Type type)
        {
            return serialized.GetOrAdd(type, t => AllFields(t).Where(IsSerialized).ToArray());
        }

        // Fields copied by Instantiate: Unity's serialized fields for project types; the whole state for engine types.
        internal static FieldInfo[] Copied(Type type)
        {
            return copied.GetOrAdd(type, t => AllFields(t).Where(f =>
                IsEngineType(f.DeclaringType)
                    ? !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                    : IsSerialized(f)).ToArray());
        }

        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
            {
                return false;
            }
            return IsSerializableType(f.FieldType, true);
        }

        internal static bool IsSerializableType(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal))
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsPointer || t.IsInterface)
            {
                return false;
            }
            if (allowCollection && t.IsArray && t.GetArrayRank() == 1)
            {
                return IsSerializableType(t.GetElementType(), false);
            }
            if (allowCollection && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(t.GetGenericArguments()[0], false);
            }
            if (t.IsGenericTypeDefinition || t.IsAbstract)
            {
                return false;
            }
            if (t.IsValueType && IsEngineType(t))
            {
                return true;
            }
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray && !(t.IsGenericType && t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal));
        }
    }

    internal static class Placeholders
    {
        /// <summary>
        /// Unity fills null fields of serializable classes down to a nesting depth of 10. Here Make
        /// gives null for class-typed fields once depth reaches 3, so deeper fields stay null.
        /// Strings, arrays and lists are still given empty values at any depth.
        /// </summary>
        internal const int MaxDepth = 3;

        // Gives every serialized field of a project type that is still null a blank value of its type;
        // blank objects for fields of nested serializable values hang under the same owner.
        internal static void Fill(object target, int depth, Component owner = null)
        {
            if (target == null || SerializedFields.IsEngineType(target.GetType()))
            {
                return;
            }
            owner = target as Component ?? owner;
            foreach (FieldInfo f in SerializedFields.Serialized(target.GetType()))
            {
                object current = f.GetValue(target);
                if (IsProjectStruct(f.FieldType))
                {
                    if (depth < MaxDepth)
                    {
                        Fill(current, depth + 1, owner);
                        f.SetValue(target, current);
                    }
                    continue;
                }
                // Unity leaves an unassigned Object reference field null. This stub instead gives
                // such a field, and one holding a destroyed object, a fresh blank object. Code
                // that tests these fields for null therefore finds a live placeholder.
                if (current != null && !(current is Object o && !Object.IsAlive(o)))
                {
                    continue;
                }
                object blank = Make(f.FieldType, f.Name, owner, depth);
                if (blank != null)
                {
                    f.SetValue(target, blank);
                }
            }
        }

        // A [Serializable] struct of the project (its fields are serialized like a class's).
        internal static bool IsProjectStruct(Type t)
        {
            return t.IsValueType && !t.IsPrimitive && !t.IsEnum && !SerializedFields.IsEngineType(t)
                && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? string.Empty).StartsWith("System", StringComparison.Ordinal);
        }

        private static object Make(Type type, string fieldName, Component owner, int depth)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (depth >= MaxDepth || type.IsAbstract || type.IsValueType)
            {
                return null;
            }
            try
            {
                if (typeof(Object).IsAssignableFrom(type))
                {
                    return MakeObject(type, fieldName, owner, depth);
                }
                object value = New(type);
                Fill(value, depth + 1, owner);
                return value;
            }
            catch (Exception e)
            {
                Debug.LogWarning("Could not make a blank " + type.Name + " for field " + fieldName + ": " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Unity creates no GameObject, component or asset for an empty reference field. Here each
        /// blank component or GameObject is a new GameObject named after the field. When the owning
        /// component is alive, that GameObject becomes a child of the owner's transform, so code
        /// that walks or counts the owner's children will meet it.
        /// </summary>
        private static Object MakeObject(Type type, string fieldName, Component owner, int depth)
        {
            if (type == typeof(GameObject) || type == typeof(Transform) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(fieldName);
                go.isPlaceholder = true;
                // A project behaviour's blank stays inactive so its Awake/OnEnable never run; a bare
                // GameObject blank starts hidden like a scene's panels. Copies of either come out active.
                bool project = !SerializedFields.IsEngineType(type) && typeof(MonoBehaviour).IsAssignableFrom(type);
                if (project || type == typeof(GameObject))
                {
                    go.active = false;
                    go.placeholderTemplate = true;
                }
                if (owner != null && Object.IsAlive(owner.gameObject))
                {
                    go.transform.parentTransform = owner.transform;
                    owner.transform.children.Add(go.transform);
                }
                if (type == typeof(GameObject))
                {
                    return go;
                }
                if (typeof(Transform).IsAssignableFrom(type))
                {
                    return go.transform;
                }
                Component c = World.AddComponent(go, type, true, depth + 1);
                if (c != null)
                {
                    c.isPlaceholder = true;
                }
                AddDefaultChildren(go, type);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                so.name = fieldName;
                World.MarkPlaceholder(so);
                Fill(so, depth + 1);
                return so;
            }
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = fieldName;
            asset.isPlaceholder = true;
            return asset;
        }

        // Children a blank UI control has in a scene (a Button's label), found by name in this assembly.
        private static void AddDefaultChildren(GameObject go, Type type)
        {
            // Adding a Button component in Unity creates no child object. This stub gives every
            // blank Button a child named Text carrying a Text component, when that type is found
            // in the stub's engine assembly.
            string childType = null;
            if (type.FullName == "UnityEngine.UI.Button")
            {
                childType = "UnityEngine.UI.Text";
            }
            Type t = childType == null ? null : SerializedFields.EngineAssembly.GetType(childType);
            if (t == null)
            {
                return;
            }
            var child = new GameObject("Text");
            child.transform.parentTransform = go.transform;
            go.transform.children.Add(child.transform);
            World.AddComponent(child, t, true, MaxDepth);
        }

        internal static object New(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }
    }

    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position = null, Quaternion? rotation = null)
        {
            if (ReferenceEquals(original, null))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (!Object.IsAlive(original))
            {
                throw new MissingReferenceException("The object of type '" + original.GetType().Name + "' has been destroyed but you are still trying to access it.");
            }
            GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceGo == null)
            {
                var map0 = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                Object copy = (Object)Placeholders.New(original.GetType());
                CopyFields(original, copy, map0, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject)
                {
                    Messages.Send(copy, "Awake");
                    Messages.Send(copy, "OnEnable");
                }
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CreateObjects(sourceGo, null, map, true);
            foreach (KeyValuePair<object, object> pair in map.ToArray())
            {
                if (pair.Key is Component src && !(src is Transform))
                {
                    CopyFields(src, pair.Value, map, 0);
                }
            }
            Transform t = root.transform;
            if (Object.IsAlive(parent))
            {
                Vector3 worldPos = sourceGo.transform.position;
                Quaternion worldRot = sourceGo.transform.rotation;
                Vector3 worldScale = sourceGo.transform.lossyScale;
                t.parentTransform = parent;
                parent.children.Add(t);
                if (worldPositionStays)
                {
                    t.position = worldPos;
                    t.rotation = worldRot;
                    Vector3 ps = parent.lossyScale;
                    t.m_LocalScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
                }
            }
            if (position.HasValue)
            {
                t.position = position.Value;
            }
            if (rotation.HasValue)
            {
                t.rotation = rotation.Value;
            }
            root.name = sourceGo.name + "(Clone)";
            root.underConstruction = false;
            if (root.activeInHierarchy)
            {
                World.Activate(root);
            }
            return (Object)map[original];
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        private static GameObject CreateObjects(GameObject src, Transform parent, Dictionary<object, object> map, bool isRoot)
        {
            var go = new GameObject(src.name);
            if (isRoot)
            {
                go.underConstruction = true;
            }
            go.active = src.active || (isRoot && src.placeholderTemplate);
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            CopyTransform(src.transform, go.transform);
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                var copy = (Component)Placeholders.New(c.GetType());
                copy.owner = go;
                go.components.Add(copy);
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).enabledState = b.enabledState;
                }
                if (copy is MonoBehaviour mb)
                {
                    World.behaviours.Add(mb);
                }
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
            {
                if (!child.destroyed)
                {
                    CreateObjects(child.gameObject, go.transform, map, false);
                }
            }
            return go;
        }

        private static void CopyTransform(Transform src, Transform dst)
        {
            dst.m_LocalPosition = src.m_LocalPosition;
            dst.m_LocalRotation = src.m_LocalRotation;
            dst.m_LocalScale = src.m_LocalScale;
            if (src is RectTransform a && dst is RectTransform b)
            {
                b.m_AnchorMin = a.m_AnchorMin;
                b.m_AnchorMax = a.m_AnchorMax;
                b.m_SizeDelta = a.m_SizeDelta;
                b.m_Pivot = a.m_Pivot;
            }
        }

        private static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields.Copied(src.GetType()))
            {
                f.SetValue(dst, CloneValue(f.GetValue(src), map, depth));
            }
        }

        private static object CloneValue(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out object mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (Placeholders.IsProjectStruct(t) && depth <= 10)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            if (t.IsValueType || value is string || value is Delegate || value is Type)
            {
                return value is Delegate ? null : value;
            }
            if (map.TryGetValue(value, out object done))
            {
                return done;
            }
            if (depth > 10)
            {
                return value;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                map[value] = list;
                foreach (object item in (IList)value)
                {
                    list.Add(CloneValue(item, map, depth + 1));
                }
                return list;
            }
            if ((t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? string.Empty).StartsWith("System", StringComparison.Ordinal)) || SerializedFields.IsEngineType(t))
            {
                object copy = Placeholders.New(t);
                map[value] = copy;
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }
}
