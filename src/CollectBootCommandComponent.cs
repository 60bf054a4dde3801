/*
 * Ludo-context component carrying one float amount, with no change events generated.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class CollectBootCommandComponent : IComponent {
			
    public float value;
}
