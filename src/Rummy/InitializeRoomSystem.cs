using Entitas;

namespace Rummy
{
    /// <summary>
    /// The single room entity, with a 30 second turn until the server sends turnTime.
    /// </summary>
    public class InitializeRoomSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public InitializeRoomSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            RummyEntity room = _contexts.rummy.CreateEntity();
            room.isRoom = true;
            room.AddTurnTime(30);
        }
    }
}
