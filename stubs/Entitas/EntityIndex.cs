// Replacement for Entitas: entity indices, here the primary index that maps one key to one entity.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IEntityIndex
    {
        string name { get; }

        void Activate();
        void Deactivate();
    }

    public class PrimaryEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity
    {
        readonly string _name;
        readonly IGroup<TEntity> _group;
        readonly Func<TEntity, IComponent, TKey> _getKey;
        readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();
        readonly GroupChanged<TEntity> _onAdded;
        readonly GroupChanged<TEntity> _onRemoved;

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
        {
            _name = name;
            _group = group;
            _getKey = getKey;
            _onAdded = OnEntityAdded;
            _onRemoved = OnEntityRemoved;
            Activate();
        }

        public string name
        {
            get { return _name; }
        }

        public void Activate()
        {
            _group.OnEntityAdded -= _onAdded;
            _group.OnEntityRemoved -= _onRemoved;
            _group.OnEntityAdded += _onAdded;
            _group.OnEntityRemoved += _onRemoved;
            var indices = _group.matcher.indices;
            foreach (var entity in _group.GetEntities())
            {
                // Entitas passes a null component when it indexes the entities already in the
                // group. This stub passes the entity's component when the matcher has exactly one
                // index, and null otherwise.
                var component = indices.Length == 1 ? entity.GetComponent(indices[0]) : null;
                OnEntityAdded(_group, entity, indices.Length == 1 ? indices[0] : -1, component);
            }
        }

        public void Deactivate()
        {
            _group.OnEntityAdded -= _onAdded;
            _group.OnEntityRemoved -= _onRemoved;
            foreach (var entity in _index.Values)
            {
                entity.Release(this);
            }
            _index.Clear();
        }

        public TEntity GetEntity(TKey key)
        {
            TEntity entity;
            return _index.TryGetValue(key, out entity) ? entity : null;
        }

        void OnEntityAdded(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        {
            var key = _getKey(entity, component);
            if (_index.ContainsKey(key))
            {
                throw new EntitasException("Entity for key '" + key + "' already exists!",
                    "Only one entity for a primary key is allowed (index '" + _name + "').");
            }
            _index.Add(key, entity);
            entity.Retain(this);
        }

        void OnEntityRemoved(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        {
            var key = _getKey(entity, component);
            TEntity indexed;
            if (_index.TryGetValue(key, out indexed) && ReferenceEquals(indexed, entity))
            {
                _index.Remove(key);
                entity.Release(this);
            }
        }

        public override string ToString()
        {
            return "PrimaryEntityIndex(" + _name + ")";
        }
    }
}
