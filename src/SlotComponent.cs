/*
 * Int component for Ludo, Rummy and Poker with any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Event(EventTarget.Any)]
public class SlotComponent : IComponent {
			
    public int value;
}
