/*
 * String component in the four game contexts with Self-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Event(EventTarget.Self)]
public sealed class PlayerNameComponent : IComponent {
		
    public string value;
}
