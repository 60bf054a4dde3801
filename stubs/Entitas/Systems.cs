// Replacement for Entitas: system interfaces, reactive systems and the Systems list that runs them in order.
using System.Collections.Generic;

namespace Entitas
{
    public interface ISystem
    {
    }

    public interface IInitializeSystem : ISystem
    {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem
    {
        void Execute();
    }

    public interface ICleanupSystem : ISystem
    {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem
    {
        void TearDown();
    }

    public interface IReactiveSystem : IExecuteSystem
    {
        void Activate();
        void Deactivate();
        void Clear();
    }

    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity
    {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context)
        {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        public void Activate()
        {
            _collector.Activate();
        }

        public void Deactivate()
        {
            _collector.Deactivate();
        }

        public void Clear()
        {
            _collector.ClearCollectedEntities();
        }

        public void Execute()
        {
            if (_collector.count == 0)
            {
                return;
            }
            try
            {
                foreach (var entity in _collector.collectedEntities)
                {
                    if (Filter(entity))
                    {
                        entity.Retain(this);
                        _buffer.Add(entity);
                    }
                }
            }
            finally
            {
                _collector.ClearCollectedEntities();
            }
            if (_buffer.Count == 0)
            {
                return;
            }
            try
            {
                Execute(_buffer);
            }
            finally
            {
                foreach (var entity in _buffer)
                {
                    entity.Release(this);
                }
                _buffer.Clear();
            }
        }

        public override string ToString()
        {
            return "ReactiveSystem(" + GetType().Name + ")";
        }
    }

    public abstract class MultiReactiveSystem<TEntity, TContexts> : IReactiveSystem
        where TEntity : class, IEntity
        where TContexts : class, IContexts
    {
        readonly ICollector[] _collectors;
        readonly HashSet<TEntity> _seen = new HashSet<TEntity>();
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected MultiReactiveSystem(TContexts contexts)
        {
            _collectors = GetTrigger(contexts);
        }

        protected abstract ICollector[] GetTrigger(TContexts contexts);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        public void Activate()
        {
            foreach (var collector in _collectors)
            {
                collector.Activate();
            }
        }

        public void Deactivate()
        {
            foreach (var collector in _collectors)
            {
                collector.Deactivate();
            }
        }

        public void Clear()
        {
            foreach (var collector in _collectors)
            {
                collector.ClearCollectedEntities();
            }
        }

        public void Execute()
        {
            try
            {
                foreach (var collector in _collectors)
                {
                    if (collector.count == 0)
                    {
                        continue;
                    }
                    foreach (var entity in collector.GetCollectedEntities<TEntity>())
                    {
                        if (_seen.Add(entity) && Filter(entity))
                        {
                            entity.Retain(this);
                            _buffer.Add(entity);
                        }
                    }
                }
            }
            finally
            {
                _seen.Clear();
                Clear();
            }
            if (_buffer.Count == 0)
            {
                return;
            }
            try
            {
                Execute(_buffer);
            }
            finally
            {
                foreach (var entity in _buffer)
                {
                    entity.Release(this);
                }
                _buffer.Clear();
            }
        }

        public override string ToString()
        {
            return "MultiReactiveSystem(" + GetType().Name + ")";
        }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public Systems()
        {
        }

        public virtual Systems Add(ISystem system)
        {
            var initializeSystem = system as IInitializeSystem;
            if (initializeSystem != null)
            {
                _initializeSystems.Add(initializeSystem);
            }
            var executeSystem = system as IExecuteSystem;
            if (executeSystem != null)
            {
                _executeSystems.Add(executeSystem);
            }
            var cleanupSystem = system as ICleanupSystem;
            if (cleanupSystem != null)
            {
                _cleanupSystems.Add(cleanupSystem);
            }
            var tearDownSystem = system as ITearDownSystem;
            if (tearDownSystem != null)
            {
                _tearDownSystems.Add(tearDownSystem);
            }
            return this;
        }

        public virtual void Initialize()
        {
            // Each phase in this stub runs a copy of its list, so a system added during a pass
            // first runs on the next call. Entitas walks the live list by index.
            foreach (var system in _initializeSystems.ToArray())
            {
                system.Initialize();
            }
        }

        public virtual void Execute()
        {
            foreach (var system in _executeSystems.ToArray())
            {
                system.Execute();
            }
        }

        public virtual void Cleanup()
        {
            foreach (var system in _cleanupSystems.ToArray())
            {
                system.Cleanup();
            }
        }

        public virtual void TearDown()
        {
            foreach (var system in _tearDownSystems.ToArray())
            {
                system.TearDown();
            }
        }

        public void ActivateReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                var reactiveSystem = system as IReactiveSystem;
                if (reactiveSystem != null)
                {
                    reactiveSystem.Activate();
                }
                var nested = system as Systems;
                if (nested != null)
                {
                    nested.ActivateReactiveSystems();
                }
            }
        }

        public void DeactivateReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                var reactiveSystem = system as IReactiveSystem;
                if (reactiveSystem != null)
                {
                    reactiveSystem.Deactivate();
                }
                var nested = system as Systems;
                if (nested != null)
                {
                    nested.DeactivateReactiveSystems();
                }
            }
        }

        public void ClearReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                var reactiveSystem = system as IReactiveSystem;
                if (reactiveSystem != null)
                {
                    reactiveSystem.Clear();
                }
                var nested = system as Systems;
                if (nested != null)
                {
                    nested.ClearReactiveSystems();
                }
            }
        }
    }
}
