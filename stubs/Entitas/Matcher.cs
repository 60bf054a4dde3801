// Replacement for Entitas: matchers (AllOf / AnyOf / NoneOf over component indices) and collector triggers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Entitas
{
    public enum GroupEvent
    {
        Added,
        Removed,
        AddedOrRemoved
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity
    {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent)
        {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public interface IMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] indices { get; }

        bool Matches(TEntity entity);

        TriggerOnEvent<TEntity> Added();

        TriggerOnEvent<TEntity> Removed();

        TriggerOnEvent<TEntity> AddedOrRemoved();
    }

    public interface ICompoundMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] allOfIndices { get; }
        int[] anyOfIndices { get; }
        int[] noneOfIndices { get; }
        string[] componentNames { get; }
    }

    public interface INoneOfMatcher<TEntity> : ICompoundMatcher<TEntity> where TEntity : class, IEntity
    {
    }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity
    {
        INoneOfMatcher<TEntity> NoneOf(params int[] indices);

        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity
    {
    }

    public sealed class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity
    {
        static readonly int[] None = new int[0];

        int[] _allOfIndices = None;
        int[] _anyOfIndices = None;
        int[] _noneOfIndices = None;
        int[] _indices;
        int _hash;
        string _toStringCache;

        string[] _componentNames;

        public string[] componentNames
        {
            get { return _componentNames; }
            set
            {
                _componentNames = value;
                _toStringCache = null;
            }
        }

        Matcher()
        {
        }

        public int[] indices
        {
            get
            {
                if (_indices == null)
                {
                    _indices = Distinct(_allOfIndices.Concat(_anyOfIndices).Concat(_noneOfIndices));
                }
                return _indices;
            }
        }

        public int[] allOfIndices
        {
            get { return _allOfIndices; }
        }

        public int[] anyOfIndices
        {
            get { return _anyOfIndices; }
        }

        public int[] noneOfIndices
        {
            get { return _noneOfIndices; }
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._allOfIndices = Distinct(indices);
            matcher.Seal();
            return matcher;
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)AllOf(MergeIndices(matchers));
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._anyOfIndices = Distinct(indices);
            matcher.Seal();
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)AnyOf(MergeIndices(matchers));
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        /// <summary>
        /// Entitas sets the none-of indices on this same matcher and returns it, replacing any
        /// earlier ones. This stub leaves the receiver unchanged and returns a new matcher whose
        /// none-of set is added to the existing one.
        /// </summary>
        public INoneOfMatcher<TEntity> NoneOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._allOfIndices = _allOfIndices;
            matcher._anyOfIndices = _anyOfIndices;
            matcher._noneOfIndices = Distinct(_noneOfIndices.Concat(indices));
            matcher.componentNames = componentNames;
            matcher.Seal();
            return matcher;
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)NoneOf(MergeIndices(matchers));
            matcher.componentNames = componentNames ?? NamesOf(matchers);
            return matcher;
        }

        public bool Matches(TEntity entity)
        {
            return (_allOfIndices.Length == 0 || entity.HasComponents(_allOfIndices))
                && (_anyOfIndices.Length == 0 || entity.HasAnyComponent(_anyOfIndices))
                && (_noneOfIndices.Length == 0 || !entity.HasAnyComponent(_noneOfIndices));
        }

        public TriggerOnEvent<TEntity> Added()
        {
            return new TriggerOnEvent<TEntity>(this, GroupEvent.Added);
        }

        public TriggerOnEvent<TEntity> Removed()
        {
            return new TriggerOnEvent<TEntity>(this, GroupEvent.Removed);
        }

        public TriggerOnEvent<TEntity> AddedOrRemoved()
        {
            return new TriggerOnEvent<TEntity>(this, GroupEvent.AddedOrRemoved);
        }

        void Seal()
        {
            var hash = 17;
            hash = Mix(hash, 1, _allOfIndices);
            hash = Mix(hash, 2, _anyOfIndices);
            hash = Mix(hash, 3, _noneOfIndices);
            _hash = hash;
        }

        static int Mix(int hash, int salt, int[] indices)
        {
            hash = hash * 31 + salt;
            foreach (var index in indices)
            {
                hash = hash * 31 + index;
            }
            return hash;
        }

        static int[] Distinct(IEnumerable<int> indices)
        {
            var result = new SortedSet<int>(indices);
            return result.ToArray();
        }

        static int[] MergeIndices(IMatcher<TEntity>[] matchers)
        {
            var indices = new int[matchers.Length];
            for (int i = 0; i < matchers.Length; i++)
            {
                var matcher = matchers[i];
                if (matcher.indices.Length != 1)
                {
                    throw new EntitasException("Cannot merge matcher " + matcher + "!",
                        "Only matchers over exactly one component index can be combined; it has " + matcher.indices.Length + ".");
                }
                indices[i] = matcher.indices[0];
            }
            return indices;
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers)
        {
            foreach (var matcher in matchers)
            {
                var compound = matcher as ICompoundMatcher<TEntity>;
                if (compound != null && compound.componentNames != null)
                {
                    return compound.componentNames;
                }
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Matcher<TEntity>;
            if (other == null || other._hash != _hash)
            {
                return false;
            }
            return _allOfIndices.SequenceEqual(other._allOfIndices)
                && _anyOfIndices.SequenceEqual(other._anyOfIndices)
                && _noneOfIndices.SequenceEqual(other._noneOfIndices);
        }

        public override int GetHashCode()
        {
            return _hash;
        }

        public override string ToString()
        {
            if (_toStringCache == null)
            {
                var sb = new StringBuilder();
                Append(sb, "AllOf", _allOfIndices);
                Append(sb, "AnyOf", _anyOfIndices);
                Append(sb, "NoneOf", _noneOfIndices);
                _toStringCache = sb.ToString();
            }
            return _toStringCache;
        }

        void Append(StringBuilder sb, string prefix, int[] indices)
        {
            if (indices.Length == 0)
            {
                return;
            }
            if (sb.Length > 0)
            {
                sb.Append('.');
            }
            sb.Append(prefix).Append('(');
            for (int i = 0; i < indices.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }
                var index = indices[i];
                var names = componentNames;
                sb.Append(names != null && index < names.Length ? names[index] : index.ToString());
            }
            sb.Append(')');
        }
    }
}
