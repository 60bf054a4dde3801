/*
 * Ludo component holding an int in its capitalized Value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class WinRankComponent : IComponent {
			
    public int Value;
}
