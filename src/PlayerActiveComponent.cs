/*
 * Field-less flag component shared by the four game contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament]
public class PlayerActiveComponent : IComponent {
}
