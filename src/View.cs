/*
 * Links its GameObject to an Entitas entity; destroy unlinks it before destroying the object.
 */
using Entitas;
using Entitas.Unity;
using UnityEngine;

public class View : MonoBehaviour, IView {

    public virtual void Link(IEntity entity) {
        gameObject.Link(entity);
    }

    protected virtual void destroy() {
        gameObject.Unlink();
        Destroy(gameObject);
    }
}
