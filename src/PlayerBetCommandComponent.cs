/*
 * Ludo component pairing a string id with a float bet amount.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class PlayerBetCommandComponent : IComponent {
			
    public string id;
    public float bet;
}
