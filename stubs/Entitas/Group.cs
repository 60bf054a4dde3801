// Replacement for Entitas: groups, the live set of a context's entities that match one matcher.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        where TEntity : class, IEntity;

    public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index,
        IComponent previousComponent, IComponent newComponent) where TEntity : class, IEntity;

    public interface IGroup<TEntity> : IEnumerable<TEntity> where TEntity : class, IEntity
    {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;

        int count { get; }
        IMatcher<TEntity> matcher { get; }

        bool ContainsEntity(TEntity entity);
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity
    {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();

        public Group(IMatcher<TEntity> matcher)
        {
            _matcher = matcher;
        }

        public int count
        {
            get { return _entities.Count; }
        }

        public IMatcher<TEntity> matcher
        {
            get { return _matcher; }
        }

        public bool ContainsEntity(TEntity entity)
        {
            return _entities.Contains(entity);
        }

        public void HandleEntitySilently(TEntity entity)
        {
            if (HandleEntity(entity) < 0)
            {
                entity.Release(this);
            }
        }

        // Brings membership up to date without raising events: 1 when the entity joined, -1 when it
        // left, 0 when nothing changed.
        internal int HandleEntity(TEntity entity)
        {
            if (_matcher.Matches(entity))
            {
                if (_entities.Add(entity))
                {
                    entity.Retain(this);
                    return 1;
                }
            }
            else if (_entities.Remove(entity))
            {
                return -1;
            }
            return 0;
        }

        internal void RaiseAdded(TEntity entity, int index, IComponent component)
        {
            if (OnEntityAdded != null)
            {
                OnEntityAdded(this, entity, index, component);
            }
        }

        // The entity has already left the set; its hold on the entity ends after the listeners ran.
        internal void RaiseRemovedAndRelease(TEntity entity, int index, IComponent component)
        {
            try
            {
                if (OnEntityRemoved != null)
                {
                    OnEntityRemoved(this, entity, index, component);
                }
            }
            finally
            {
                entity.Release(this);
            }
        }

        public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            if (!_entities.Contains(entity))
            {
                return;
            }
            if (OnEntityRemoved != null)
            {
                OnEntityRemoved(this, entity, index, previousComponent);
            }
            if (OnEntityAdded != null)
            {
                OnEntityAdded(this, entity, index, newComponent);
            }
            if (OnEntityUpdated != null)
            {
                OnEntityUpdated(this, entity, index, previousComponent, newComponent);
            }
        }

        public TEntity[] GetEntities()
        {
            // Entitas caches this array and returns the same instance until membership changes.
            // This stub copies the set on every call.
            return _entities.ToArray();
        }

        public List<TEntity> GetEntities(List<TEntity> buffer)
        {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        public TEntity GetSingleEntity()
        {
            var n = _entities.Count;
            if (n == 0)
            {
                return null;
            }
            if (n > 1)
            {
                throw new EntitasException("Cannot get the single entity from " + this + "!\nThe group contains " + n + " entities:",
                    string.Join("\n", _entities));
            }
            foreach (var entity in _entities)
            {
                return entity;
            }
            return null;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return _entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return "Group(" + _matcher + ")";
        }
    }
}
