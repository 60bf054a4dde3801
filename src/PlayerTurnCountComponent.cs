/*
 * Int component in the Ludo and Poker contexts only, without events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Poker]
public class PlayerTurnCountComponent : IComponent {
			
    public int value;
}
