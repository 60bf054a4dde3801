// Stand-in for UnityEngine (engine host): GameObject with components, activation and lookup.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized]
        internal readonly List<Component> components = new List<Component>();

        [NonSerialized]
        internal bool active = true;

        [NonSerialized]
        internal bool underConstruction;

        [NonSerialized]
        internal bool keepOnLoad;

        [NonSerialized]
        internal bool placeholderTemplate;

        [NonSerialized]
        internal bool isAsset;

        [NonSerialized]
        internal Transform cachedTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, Type.EmptyTypes)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every GameObject here starts with a RectTransform as its first component, where
            // Unity gives a plain Transform unless the object sits under a UI canvas.
            cachedTransform = new RectTransform();
            cachedTransform.gameObject = this;
            this.components.Add(cachedTransform);
            World.RegisterGameObject(this);
            if (components != null)
            {
                foreach (Type t in components)
                {
                    AddComponent(t);
                }
            }
        }

        /// <summary>
        /// Any string is accepted as a tag in this stub, where Unity's setter throws for a tag that
        /// is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public Transform transform
        {
            get { return cachedTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || underConstruction || destroyed || isAsset)
                {
                    return false;
                }
                Transform p = cachedTransform.parentTransform;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (destroyed || active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            bool now = activeInHierarchy;
            if (was && !now)
            {
                World.Deactivate(this);
            }
            else if (!was && now)
            {
                World.Activate(this);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return World.AddComponent(this, componentType, true, 0);
        }

        public T GetComponent<T>()
        {
            return (T)(object)Lookup.First(this, typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return Lookup.First(this, type);
        }

        public T[] GetComponents<T>()
        {
            return Lookup.OnObject(this, typeof(T)).Cast<T>().ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return Lookup.OnObject(this, type).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)Lookup.InChildren(this, typeof(T), false).FirstOrDefault();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)Lookup.InChildren(this, typeof(T), includeInactive).FirstOrDefault();
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            return Lookup.InChildren(this, type, includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Lookup.InChildren(this, typeof(T), false).Cast<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Lookup.InChildren(this, typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return Lookup.InChildren(this, type, includeInactive).ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)Lookup.InParent(this, typeof(T), false).FirstOrDefault();
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return (T)(object)Lookup.InParent(this, typeof(T), includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            return Lookup.InParent(this, typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.Contains('/'))
            {
                string path = name.TrimStart('/');
                string first = path.Split('/')[0];
                string rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
                foreach (GameObject root in World.LiveObjects().Where(g => g.transform.parent == null && g.name == first && g.activeInHierarchy))
                {
                    if (rest == null)
                    {
                        return root;
                    }
                    Transform t = root.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
                return null;
            }
            return World.LiveObjects().Where(g => g.name == name && g.activeInHierarchy).OrderBy(g => g.isPlaceholder).FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws a
            // UnityException.
            return World.LiveObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }
}
