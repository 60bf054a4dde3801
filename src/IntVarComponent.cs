/*
 * Network component pairing a variable name with an int, with any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network, Event(EventTarget.Any)]
public class IntVarComponent : IComponent {
			
    public string name;
    public int value;
}
