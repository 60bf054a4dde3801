/*
 * Flag in the four game contexts raising any-target events when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Event(EventTarget.Any)]
public class ResetGameComponent : IComponent {
}
