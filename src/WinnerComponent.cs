/*
 * Field-less flag component in the four game contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament]
public class WinnerComponent : IComponent {
}
