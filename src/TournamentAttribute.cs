/*
 * Marks generated code as belonging to the Entitas context named Tournament.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class TournamentAttribute : ContextAttribute {
    public TournamentAttribute() : base("Tournament") { }
}
