/*
 * Rummy and Poker flag whose addition raises any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy, Poker, Event(EventTarget.Any)]
public class PlayerSitOutComponent : IComponent {
}
