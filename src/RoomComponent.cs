/*
 * Unique flag in the four game contexts; only one entity may carry it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Unique]
public class RoomComponent : IComponent {
}
