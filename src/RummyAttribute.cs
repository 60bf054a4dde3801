/// <summary>
/// Marks components as members of the Entitas context named "Rummy".
/// </summary>
public sealed class RummyAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public RummyAttribute() : base("Rummy") {
    }
}
