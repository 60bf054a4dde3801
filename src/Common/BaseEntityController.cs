using Entitas;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Scene controller lifecycle shared by the game scenes: Start takes the shared contexts, the
    /// subclass builds and initializes systems after base.Start(), every frame runs Execute then
    /// Cleanup, and destroying the scene stops the reactive systems before TearDown.
    /// </summary>
    public abstract class BaseEntityController : MonoBehaviour
    {
        protected Contexts contexts;
        protected Systems systems;

        protected virtual void Start()
        {
            contexts = Contexts.sharedInstance;
        }

        protected virtual void Update()
        {
            // Nothing runs until the subclass has built its systems.
            if (systems == null) return;
            systems.Execute();
            systems.Cleanup();
        }

        protected virtual void OnDestroy()
        {
            if (systems == null) return;
            systems.DeactivateReactiveSystems();
            systems.ClearReactiveSystems();
            systems.TearDown();
        }

        protected virtual void OnApplicationQuit()
        {
            // Offline games have no connection to close.
            if (contexts != null && contexts.network.hasConnection && contexts.network.connection.value != null)
            {
                contexts.network.connection.value.Disconnect();
            }
        }
    }
}
