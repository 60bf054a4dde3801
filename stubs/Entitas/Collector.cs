// Replacement for Entitas: collectors, which gather the entities that entered or left groups until cleared.
using System.Collections.Generic;

namespace Entitas
{
    public interface ICollector
    {
        int count { get; }

        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
        IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity;
    }

    public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity
    {
        IEnumerable<TEntity> collectedEntities { get; }
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity
    {
        readonly IGroup<TEntity>[] _groups;
        readonly GroupEvent[] _groupEvents;
        readonly List<TEntity> _collected = new List<TEntity>();
        readonly HashSet<TEntity> _collectedSet = new HashSet<TEntity>();
        readonly GroupChanged<TEntity> _addEntity;

        public Collector(IGroup<TEntity> group, GroupEvent groupEvent)
            : this(new[] { group }, new[] { groupEvent })
        {
        }

        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents)
        {
            if (groups.Length != groupEvents.Length)
            {
                // Entitas throws CollectorException for unequal counts; this stub throws the base
                // EntitasException, so a catch on CollectorException will not see it.
                throw new EntitasException("Cannot create a collector!",
                    "It needs one group event per group, got " + groups.Length + " groups and " + groupEvents.Length + " events.");
            }
            _groups = groups;
            _groupEvents = groupEvents;
            _addEntity = AddEntity;
            Activate();
        }

        public int count
        {
            get { return _collected.Count; }
        }

        public IEnumerable<TEntity> collectedEntities
        {
            // Entitas exposes this as a HashSet; this stub returns a list kept in the order
            // entities were collected, with the set only blocking duplicates.
            get { return _collected; }
        }

        public void Activate()
        {
            for (int i = 0; i < _groups.Length; i++)
            {
                var group = _groups[i];
                group.OnEntityAdded -= _addEntity;
                group.OnEntityRemoved -= _addEntity;
                var groupEvent = _groupEvents[i];
                if (groupEvent == GroupEvent.Added || groupEvent == GroupEvent.AddedOrRemoved)
                {
                    group.OnEntityAdded += _addEntity;
                }
                if (groupEvent == GroupEvent.Removed || groupEvent == GroupEvent.AddedOrRemoved)
                {
                    group.OnEntityRemoved += _addEntity;
                }
            }
        }

        public void Deactivate()
        {
            foreach (var group in _groups)
            {
                group.OnEntityAdded -= _addEntity;
                group.OnEntityRemoved -= _addEntity;
            }
            ClearCollectedEntities();
        }

        public void ClearCollectedEntities()
        {
            var entities = _collected.ToArray();
            _collected.Clear();
            _collectedSet.Clear();
            foreach (var entity in entities)
            {
                entity.Release(this);
            }
        }

        public IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity
        {
            var result = new List<TCast>(_collected.Count);
            foreach (var entity in _collected)
            {
                result.Add((TCast)(object)entity);
            }
            return result;
        }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        {
            if (_collectedSet.Add(entity))
            {
                _collected.Add(entity);
                entity.Retain(this);
            }
        }

        public override string ToString()
        {
            return "Collector(" + string.Join(", ", (object[])_groups) + ")";
        }
    }

    public static class CollectorContextExtension
    {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher)
            where TEntity : class, IEntity
        {
            return context.CreateCollector(matcher);
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context,
            params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity
        {
            return context.CreateCollector(triggers);
        }
    }
}
