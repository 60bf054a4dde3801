/*
 * Ludo component carrying one string value, with no events generated.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class ReferralCodeCommandComponent : IComponent {
		
    public string value;
}
