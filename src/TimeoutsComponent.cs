/*
 * Ludo int component with Self-target events on its capitalized Value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Event(EventTarget.Self)]
public class TimeoutsComponent : IComponent {
			
    public int Value;
}
