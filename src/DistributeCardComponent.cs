/*
 * Rummy and Poker flag component whose addition raises any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy, Poker, Event(EventTarget.Any)]
public class DistributeCardComponent : IComponent {
}
