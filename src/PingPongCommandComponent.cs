/*
 * Network component holding an int Value, with any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network, Event(EventTarget.Any)]
public class PingPongCommandComponent : IComponent {

    public int Value;
}
