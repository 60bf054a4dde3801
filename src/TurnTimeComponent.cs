/*
 * Rummy and Poker int component with no events generated.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy, Poker]
public class TurnTimeComponent : IComponent {
			
    public int value;
}
