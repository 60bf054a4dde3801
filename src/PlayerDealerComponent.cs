/*
 * Field-less flag component in the Rummy and Poker contexts only.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy, Poker]
public class PlayerDealerComponent : IComponent {
}
