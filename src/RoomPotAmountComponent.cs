/*
 * Ludo and Poker float component raising any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Poker, Event(EventTarget.Any)]
public class RoomPotAmountComponent : IComponent {
			
    public float value;
}
