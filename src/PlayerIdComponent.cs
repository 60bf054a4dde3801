/*
 * String id with a primary entity index, so each value may belong to one entity only.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament]
public class PlayerIdComponent : IComponent {
			
    [PrimaryEntityIndex]
    public string Value;
}
