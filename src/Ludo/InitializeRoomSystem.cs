/*
 * Creates the room entity once at startup, marked as the room and with a boot of 0.
 */
using Entitas;

namespace Ludo
{
    public class InitializeRoomSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        public InitializeRoomSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // Room variable updates are written onto this entity, which is read back through the
            // context's room entity.
            var roomEntity = _contexts.ludo.CreateEntity();
            roomEntity.isRoom = true;
            roomEntity.AddRoomBoot(0);
        }
    }
}
