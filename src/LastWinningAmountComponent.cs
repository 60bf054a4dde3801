/*
 * Ludo component holding a single float amount, with no events generated.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class LastWinningAmountComponent : IComponent {
			
    public float value;
}
