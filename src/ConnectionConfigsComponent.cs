/*
 * Wraps a ConnectionConfigs object; marked DontGenerate, so Entitas generates no code for it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class ConnectionConfigsComponent : IComponent {
		
    public ConnectionConfigs value;
}
