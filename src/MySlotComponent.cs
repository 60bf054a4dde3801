/*
 * Unique int component in Ludo, Rummy and Poker; one entity per context holds it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Unique]
public class MySlotComponent : IComponent {
			
    public int value;
}
