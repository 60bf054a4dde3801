/*
 * Wraps the Configs object from the Ludo namespace, excluded from Entitas code generation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Ludo;

[DontGenerate(false)]
public sealed class ConfigsComponent : IComponent {
			
    public Configs value;
}
