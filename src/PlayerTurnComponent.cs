/*
 * Field-less flag component in the Ludo, Rummy and Poker contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker]
public class PlayerTurnComponent : IComponent {
}
