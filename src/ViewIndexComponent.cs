/*
 * Int component in the Ludo, Rummy and Poker contexts, without events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker]
public class ViewIndexComponent : IComponent {
			
    public int value;
}
