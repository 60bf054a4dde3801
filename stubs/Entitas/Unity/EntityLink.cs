// Replacement for Entitas.Unity: links a GameObject to an entity (GameObject.Link / Unlink) through an EntityLink.
using UnityEngine;

namespace Entitas.Unity
{
    public class EntityLink : MonoBehaviour
    {
        IEntity _entity;

        public IEntity entity
        {
            get { return _entity; }
        }

        public void Link(IEntity entity)
        {
            if (_entity != null)
            {
                throw new EntitasException("Cannot link " + entity + " to " + gameObject.name + "!",
                    "It is already linked to " + _entity + "; unlink it first.");
            }
            _entity = entity;
            _entity.Retain(this);
        }

        public void Unlink()
        {
            if (_entity == null)
            {
                throw new EntitasException("Cannot unlink " + gameObject.name + "!", "It is not linked to an entity.");
            }
            var entity = _entity;
            _entity = null;
            entity.Release(this);
        }

        void OnDestroy()
        {
            // When the object is destroyed while still linked, this stub unlinks and releases the
            // entity. Entitas.Unity only logs a warning there and leaves the entity retained.
            if (_entity != null)
            {
                Unlink();
            }
        }
    }

    public static class GameObjectExtension
    {
        public static EntityLink Link(this GameObject gameObject, IEntity entity)
        {
            var link = gameObject.GetComponent<EntityLink>();
            if (link == null)
            {
                link = gameObject.AddComponent<EntityLink>();
            }
            link.Link(entity);
            return link;
        }

        public static void Unlink(this GameObject gameObject)
        {
            var link = gameObject.GetComponent<EntityLink>();
            // A missing or unlinked link is skipped silently here. In Entitas.Unity this call
            // throws.
            if (link != null && link.entity != null)
            {
                link.Unlink();
            }
        }

        public static EntityLink GetEntityLink(this GameObject gameObject)
        {
            return gameObject.GetComponent<EntityLink>();
        }
    }
}
