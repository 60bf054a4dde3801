/*
 * Unique flag: at most one entity per game context may carry it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Unique]
public class PlayerSelfComponent : IComponent {
}
