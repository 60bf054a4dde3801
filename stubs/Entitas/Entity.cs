// Replacement for Entitas: IComponent, IEntity and Entity (indexed component slots, per-index pools, destroy, AERC).
using System;
using System.Collections.Generic;
using System.Text;

namespace Entitas
{
    public interface IComponent
    {
    }

    public interface IEntity : IAERC
    {
        int totalComponents { get; }
        int creationIndex { get; }
        bool isEnabled { get; }
        ContextInfo contextInfo { get; }

        void AddComponent(int index, IComponent component);
        void RemoveComponent(int index);
        void ReplaceComponent(int index, IComponent component);
        IComponent GetComponent(int index);
        IComponent[] GetComponents();
        int[] GetComponentIndices();
        bool HasComponent(int index);
        bool HasComponents(int[] indices);
        bool HasAnyComponent(int[] indices);
        void RemoveAllComponents();
        Stack<IComponent> GetComponentPool(int index);
        IComponent CreateComponent(int index, Type type);
        T CreateComponent<T>(int index) where T : new();
        void Destroy();
    }

    internal interface IEntityOwner
    {
        void ComponentAddedOrRemoved(Entity entity, int index, IComponent component);
        void ComponentReplaced(Entity entity, int index, IComponent previousComponent, IComponent newComponent);
        void DestroyEntity(Entity entity);
        void EntityReleased(Entity entity);
    }

    public class Entity : IEntity
    {
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        ContextInfo _contextInfo;
        IAERC _aerc;
        int _creationIndex;
        bool _isEnabled;
        string _toStringCache;
        /// <summary>
        /// Entitas reports component and lifecycle changes through public events such as
        /// OnComponentAdded and OnDestroyEntity, but this stub has no such events. It calls this
        /// one internal owner instead, and only when an owner is set.
        /// </summary>
        internal IEntityOwner owner;

        public int totalComponents
        {
            get { return _components.Length; }
        }

        public int creationIndex
        {
            get { return _creationIndex; }
        }

        public bool isEnabled
        {
            get { return _isEnabled; }
        }

        public ContextInfo contextInfo
        {
            get { return _contextInfo; }
        }

        public IAERC aerc
        {
            get { return _aerc; }
        }

        public int retainCount
        {
            get { return _aerc.retainCount; }
        }

        public void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools,
            ContextInfo contextInfo = null, IAERC aerc = null)
        {
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            _contextInfo = contextInfo ?? ContextInfo.CreateDefault(totalComponents);
            _aerc = aerc ?? new SafeAERC(this);
            Reactivate(creationIndex);
        }

        public void Reactivate(int creationIndex)
        {
            _creationIndex = creationIndex;
            _isEnabled = true;
            _toStringCache = null;
        }

        public void AddComponent(int index, IComponent component)
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot add component '" + NameOf(index) + "' to " + this + "!",
                    "The entity has already been destroyed.");
            }
            if (HasComponent(index))
            {
                throw new EntitasException("Cannot add component '" + NameOf(index) + "' to " + this + "!",
                    "You should check if an entity already has the component before adding it or use entity.ReplaceComponent().");
            }
            // A null component throws here, while Entitas stores whatever it is given without this
            // check.
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }
            _components[index] = component;
            _toStringCache = null;
            if (owner != null)
            {
                owner.ComponentAddedOrRemoved(this, index, component);
            }
        }

        public void RemoveComponent(int index)
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot remove component '" + NameOf(index) + "' from " + this + "!",
                    "The entity has already been destroyed.");
            }
            if (!HasComponent(index))
            {
                throw new EntitasException("Cannot remove component '" + NameOf(index) + "' from " + this + "!",
                    "You should check if an entity has the component before removing it.");
            }
            Remove(index);
        }

        public void ReplaceComponent(int index, IComponent component)
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot replace component '" + NameOf(index) + "' on " + this + "!",
                    "The entity has already been destroyed.");
            }
            if (HasComponent(index))
            {
                if (component == null)
                {
                    Remove(index);
                    return;
                }
                var previous = _components[index];
                _components[index] = component;
                _toStringCache = null;
                if (owner != null)
                {
                    owner.ComponentReplaced(this, index, previous, component);
                }
                if (!ReferenceEquals(previous, component))
                {
                    GetComponentPool(index).Push(previous);
                }
            }
            else if (component != null)
            {
                AddComponent(index, component);
            }
        }

        void Remove(int index)
        {
            var previous = _components[index];
            _components[index] = null;
            _toStringCache = null;
            if (owner != null)
            {
                owner.ComponentAddedOrRemoved(this, index, previous);
            }
            GetComponentPool(index).Push(previous);
        }

        public IComponent GetComponent(int index)
        {
            if (!HasComponent(index))
            {
                throw new EntitasException("Cannot get component '" + NameOf(index) + "' from " + this + "!",
                    "You should check if an entity has the component before getting it.");
            }
            return _components[index];
        }

        public IComponent[] GetComponents()
        {
            // Entitas caches this array and the index array and returns the same instances until
            // the components change. This stub builds new arrays on every call.
            var list = new List<IComponent>();
            foreach (var component in _components)
            {
                if (component != null)
                {
                    list.Add(component);
                }
            }
            return list.ToArray();
        }

        public int[] GetComponentIndices()
        {
            var list = new List<int>();
            for (int i = 0; i < _components.Length; i++)
            {
                if (_components[i] != null)
                {
                    list.Add(i);
                }
            }
            return list.ToArray();
        }

        public bool HasComponent(int index)
        {
            return _components[index] != null;
        }

        public bool HasComponents(int[] indices)
        {
            foreach (var index in indices)
            {
                if (_components[index] == null)
                {
                    return false;
                }
            }
            return true;
        }

        public bool HasAnyComponent(int[] indices)
        {
            foreach (var index in indices)
            {
                if (_components[index] != null)
                {
                    return true;
                }
            }
            return false;
        }

        public void RemoveAllComponents()
        {
            for (int i = 0; i < _components.Length; i++)
            {
                if (_components[i] != null)
                {
                    Remove(i);
                }
            }
        }

        public Stack<IComponent> GetComponentPool(int index)
        {
            var pool = _componentPools[index];
            if (pool == null)
            {
                pool = new Stack<IComponent>();
                _componentPools[index] = pool;
            }
            return pool;
        }

        public IComponent CreateComponent(int index, Type type)
        {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public T CreateComponent<T>(int index) where T : new()
        {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        public void Destroy()
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot destroy " + this + "!", "The entity has already been destroyed.");
            }
            if (owner != null)
            {
                owner.DestroyEntity(this);
            }
            else
            {
                // With no owner, this stub destroys the entity itself. Entitas only raises
                // OnDestroyEntity, so an entity that nobody listens to stays enabled and keeps its
                // components.
                InternalDestroy();
            }
        }

        internal void InternalDestroy()
        {
            RemoveAllComponents();
            _isEnabled = false;
        }

        public void Retain(object owner)
        {
            _aerc.Retain(owner);
        }

        public void Release(object owner)
        {
            _aerc.Release(owner);
            if (_aerc.retainCount == 0 && this.owner != null)
            {
                this.owner.EntityReleased(this);
            }
        }

        string NameOf(int index)
        {
            var names = _contextInfo.componentNames;
            return index >= 0 && index < names.Length ? names[index] : index.ToString();
        }

        public override string ToString()
        {
            if (_toStringCache == null)
            {
                var sb = new StringBuilder();
                sb.Append("Entity_").Append(_creationIndex).Append('(');
                var first = true;
                for (int i = 0; i < _components.Length; i++)
                {
                    if (_components[i] != null)
                    {
                        if (!first)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(NameOf(i));
                        first = false;
                    }
                }
                sb.Append(')');
                _toStringCache = sb.ToString();
            }
            return _toStringCache;
        }
    }
}
