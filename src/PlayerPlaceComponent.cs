/*
 * Tournament-only int component with Self-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Tournament, Event(EventTarget.Self)]
public sealed class PlayerPlaceComponent : IComponent {
			
    public int value;
}
