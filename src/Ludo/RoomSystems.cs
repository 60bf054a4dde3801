/*
 * Groups room setup and room-variable handling into one feature.
 */
namespace Ludo
{
    public sealed class RoomSystems : Feature
    {
        public RoomSystems(Contexts contexts)
        {
            // Creates the room entity that RoomVariableSystem writes into.
            Add(new InitializeRoomSystem(contexts));
            Add(new RoomVariableSystem(contexts));
        }
    }
}
