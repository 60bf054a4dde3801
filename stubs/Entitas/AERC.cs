// Replacement for Entitas: automatic entity reference counting (IAERC) and its owner-checking SafeAERC.
using System.Collections.Generic;

namespace Entitas
{
    public interface IAERC
    {
        int retainCount { get; }

        void Retain(object owner);

        void Release(object owner);
    }

    public sealed class SafeAERC : IAERC
    {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity)
        {
            _entity = entity;
        }

        public int retainCount
        {
            get { return _owners.Count; }
        }

        public HashSet<object> owners
        {
            get { return _owners; }
        }

        public void Retain(object owner)
        {
            if (!_owners.Add(owner))
            {
                // Entitas throws EntityIsAlreadyRetainedByOwnerException here; this stub throws
                // the base EntitasException instead.
                throw new EntitasException("Cannot retain " + _entity + "!\nIt is already retained by " + owner + ".",
                    "An owner may retain an entity only once.");
            }
        }

        public void Release(object owner)
        {
            if (!_owners.Remove(owner))
            {
                // Entitas throws EntityIsNotRetainedByOwnerException here, not the base type.
                throw new EntitasException("Cannot release " + _entity + "!\nIt is not retained by " + owner + ".",
                    "An entity can only be released by an owner that retained it.");
            }
        }
    }
}
