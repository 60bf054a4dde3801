/*
 * Unique Network int, exposed as a property, with any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network, Unique, Event(EventTarget.Any)]
public class UserCountComponent : IComponent {
			
    public int Value { get; set; }
}
