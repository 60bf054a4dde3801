/*
 * Flag component in the four game contexts, generating any-target events when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Event(EventTarget.Any)]
public class GameOverComponent : IComponent {
}
