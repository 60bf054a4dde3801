/*
 * Field-less flag component shared by the Ludo, Rummy, Poker and Tournament contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament]
public sealed class PlayerComponent : IComponent {
}
