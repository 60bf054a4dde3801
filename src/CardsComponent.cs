/*
 * Wraps a Cards value, and DontGenerate excludes it from Entitas code generation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class CardsComponent : IComponent {
			
    public Cards value;
}
