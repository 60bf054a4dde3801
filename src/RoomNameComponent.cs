/*
 * Network component holding a single string value, with no events generated.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network]
public class RoomNameComponent : IComponent {
		
    public string value;
}
