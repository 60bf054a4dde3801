// Replacement for Entitas: contexts (entity creation, cached groups, entity indices, reset) and ContextInfo.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public class ContextInfo
    {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes)
        {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }

        internal static ContextInfo CreateDefault(int totalComponents)
        {
            var names = new string[totalComponents];
            for (int i = 0; i < totalComponents; i++)
            {
                names[i] = "Index " + i;
            }
            return new ContextInfo("Unnamed Context", names, null);
        }
    }

    public interface IContexts
    {
        IContext[] allContexts { get; }
    }

    public interface IContext
    {
        int totalComponents { get; }
        int count { get; }
        ContextInfo contextInfo { get; }

        void DestroyAllEntities();
        void ResetCreationIndex();
        void ClearComponentPools();
        void Reset();
        void AddEntityIndex(IEntityIndex entityIndex);
        IEntityIndex GetEntityIndex(string name);
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity
    {
        TEntity CreateEntity();
        bool HasEntity(TEntity entity);
        TEntity[] GetEntities();
        TEntity[] GetEntities(IMatcher<TEntity> matcher);
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
        ICollector<TEntity> CreateCollector(IMatcher<TEntity> matcher);
        ICollector<TEntity> CreateCollector(params TriggerOnEvent<TEntity>[] triggers);
    }

    public class Context<TEntity> : IContext<TEntity>, IEntityOwner where TEntity : class, IEntity
    {
        readonly int _totalComponents;
        readonly int _startCreationIndex;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Func<TEntity> _entityFactory;
        readonly Stack<IComponent>[] _componentPools;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly HashSet<TEntity> _retainedEntities = new HashSet<TEntity>();
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        int _creationIndex;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo,
            Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory)
        {
            _totalComponents = totalComponents;
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            if (contextInfo != null)
            {
                // Entitas checks only that the name count matches and throws ContextInfoException;
                // this stub also rejects a null name array or a type array of another length, and
                // throws the base EntitasException.
                if (contextInfo.componentNames == null || contextInfo.componentNames.Length != totalComponents
                    || (contextInfo.componentTypes != null && contextInfo.componentTypes.Length != totalComponents))
                {
                    throw new EntitasException("Invalid ContextInfo for '" + contextInfo.name + "'!",
                        "The context expects " + totalComponents + " components, and the names and types must list as many.");
                }
                _contextInfo = contextInfo;
            }
            else
            {
                _contextInfo = ContextInfo.CreateDefault(totalComponents);
            }
            _aercFactory = aercFactory ?? (entity => new SafeAERC(entity));
            _entityFactory = entityFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public int totalComponents
        {
            get { return _totalComponents; }
        }

        public int count
        {
            get { return _entities.Count; }
        }

        public ContextInfo contextInfo
        {
            get { return _contextInfo; }
        }

        public Stack<IComponent>[] componentPools
        {
            get { return _componentPools; }
        }

        public int reusableEntitiesCount
        {
            get { return _reusableEntities.Count; }
        }

        public int retainedEntitiesCount
        {
            get { return _retainedEntities.Count; }
        }

        /// <summary>
        /// Unlike Entitas, this stub raises no context events such as OnEntityCreated,
        /// OnEntityDestroyed or OnGroupCreated, neither here nor in GetGroup or the destroy path.
        /// </summary>
        public TEntity CreateEntity()
        {
            TEntity entity;
            Entity e;
            if (_reusableEntities.Count > 0)
            {
                entity = _reusableEntities.Pop();
                e = (Entity)(object)entity;
                e.Reactivate(_creationIndex++);
            }
            else
            {
                entity = _entityFactory();
                // Entitas initializes any IEntity through its interface; this stub requires the
                // factory to return a subclass of Entity and throws otherwise.
                e = entity as Entity;
                if (e == null)
                {
                    throw new EntitasException("Cannot create an entity in " + this + "!",
                        "The entity factory must return a subclass of Entitas.Entity.");
                }
                e.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
            }
            e.owner = this;
            _entities.Add(entity);
            entity.Retain(this);
            return entity;
        }

        public bool HasEntity(TEntity entity)
        {
            return _entities.Contains(entity);
        }

        public TEntity[] GetEntities()
        {
            return _entities.ToArray();
        }

        public TEntity[] GetEntities(IMatcher<TEntity> matcher)
        {
            return GetGroup(matcher).GetEntities();
        }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            Group<TEntity> group;
            if (_groups.TryGetValue(matcher, out group))
            {
                return group;
            }
            group = new Group<TEntity>(matcher);
            foreach (var entity in _entities)
            {
                group.HandleEntitySilently(entity);
            }
            _groups.Add(matcher, group);
            foreach (var index in matcher.indices)
            {
                if (_groupsForIndex[index] == null)
                {
                    _groupsForIndex[index] = new List<Group<TEntity>>();
                }
                _groupsForIndex[index].Add(group);
            }
            return group;
        }

        public ICollector<TEntity> CreateCollector(IMatcher<TEntity> matcher)
        {
            return CreateCollector(new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added));
        }

        public ICollector<TEntity> CreateCollector(params TriggerOnEvent<TEntity>[] triggers)
        {
            var groups = new IGroup<TEntity>[triggers.Length];
            var events = new GroupEvent[triggers.Length];
            for (int i = 0; i < triggers.Length; i++)
            {
                groups[i] = GetGroup(triggers[i].matcher);
                events[i] = triggers[i].groupEvent;
            }
            return new Collector<TEntity>(groups, events);
        }

        public void AddEntityIndex(IEntityIndex entityIndex)
        {
            if (_entityIndices.ContainsKey(entityIndex.name))
            {
                // Entitas throws ContextEntityIndexDoesAlreadyExistException here and
                // ContextEntityIndexDoesNotExistException in GetEntityIndex; this stub throws the
                // base EntitasException in both.
                throw new EntitasException("Cannot add EntityIndex '" + entityIndex.name + "' to context '" + this + "'!",
                    "An EntityIndex with this name has already been added.");
            }
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name)
        {
            IEntityIndex entityIndex;
            if (!_entityIndices.TryGetValue(name, out entityIndex))
            {
                throw new EntitasException("Cannot get EntityIndex '" + name + "' from context '" + this + "'!",
                    "No EntityIndex with this name has been added.");
            }
            return entityIndex;
        }

        public void DestroyAllEntities()
        {
            // After destroying every entity, Entitas throws
            // ContextStillHasRetainedEntitiesException if any remain retained; this stub never
            // checks, so Reset also succeeds while collectors or other owners still hold entities.
            foreach (var entity in _entities.ToArray())
            {
                entity.Destroy();
            }
        }

        public void ResetCreationIndex()
        {
            _creationIndex = _startCreationIndex;
        }

        public void ClearComponentPool(int index)
        {
            var pool = _componentPools[index];
            if (pool != null)
            {
                pool.Clear();
            }
        }

        public void ClearComponentPools()
        {
            for (int i = 0; i < _componentPools.Length; i++)
            {
                ClearComponentPool(i);
            }
        }

        public void Reset()
        {
            DestroyAllEntities();
            ResetCreationIndex();
        }

        void IEntityOwner.ComponentAddedOrRemoved(Entity e, int index, IComponent component)
        {
            var groups = _groupsForIndex[index];
            if (groups == null)
            {
                return;
            }
            var entity = (TEntity)(object)e;
            var changes = new int[groups.Count];
            for (int i = 0; i < groups.Count; i++)
            {
                changes[i] = groups[i].HandleEntity(entity);
            }
            for (int i = 0; i < changes.Length; i++)
            {
                if (changes[i] > 0)
                {
                    groups[i].RaiseAdded(entity, index, component);
                }
                else if (changes[i] < 0)
                {
                    groups[i].RaiseRemovedAndRelease(entity, index, component);
                }
            }
        }

        void IEntityOwner.ComponentReplaced(Entity e, int index, IComponent previousComponent, IComponent newComponent)
        {
            var groups = _groupsForIndex[index];
            if (groups == null)
            {
                return;
            }
            var entity = (TEntity)(object)e;
            foreach (var group in groups.ToArray())
            {
                group.UpdateEntity(entity, index, previousComponent, newComponent);
            }
        }

        void IEntityOwner.DestroyEntity(Entity e)
        {
            var entity = (TEntity)(object)e;
            if (!_entities.Remove(entity))
            {
                throw new EntitasException("Cannot destroy " + e + "!", "The context '" + this + "' does not contain it.");
            }
            e.InternalDestroy();
            if (entity.retainCount > 1)
            {
                _retainedEntities.Add(entity);
            }
            entity.Release(this);
        }

        void IEntityOwner.EntityReleased(Entity e)
        {
            // Entitas throws EntityIsNotDestroyedException when an entity that is still enabled is
            // fully released; this stub returns without error and does not pool it.
            if (e.isEnabled)
            {
                return;
            }
            var entity = (TEntity)(object)e;
            _retainedEntities.Remove(entity);
            _reusableEntities.Push(entity);
        }

        public override string ToString()
        {
            return _contextInfo.name;
        }
    }
}
