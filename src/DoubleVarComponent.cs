/*
 * Network component pairing a variable name with a double, with any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network, Event(EventTarget.Any)]
public class DoubleVarComponent : IComponent {
			
    public string name;
    public double value;
}
