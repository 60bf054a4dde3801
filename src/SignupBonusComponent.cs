/*
 * Ludo component holding a double in its capitalized Value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class SignupBonusComponent : IComponent {
			
    public double Value;
}
