/// <summary>
/// Entitas context attribute that tags components with the context name "Ludo".
/// </summary>
public sealed class LudoAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    public LudoAttribute() : base("Ludo") { }
}
