/*
 * Ludo-context component holding a single string in its capitalized Value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class CharacterNameComponent : IComponent {
			
    public string Value;
}
