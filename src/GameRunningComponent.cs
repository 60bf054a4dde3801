/*
 * Field-less flag for Ludo, Rummy and Poker entities, with no events generated.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker]
public class GameRunningComponent : IComponent {
}
