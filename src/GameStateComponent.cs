/*
 * String-valued component in the four game contexts, raising any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Event(EventTarget.Any)]
public class GameStateComponent : IComponent {
			
    public string value;
}
