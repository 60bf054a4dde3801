/*
 * Float component for Ludo, Rummy and Tournament with any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Tournament, Event(EventTarget.Any)]
public class RoomBootComponent : IComponent {
			
    public float value;
}
