/*
 * Ludo, Rummy and Poker component holding a string id, with any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Event(EventTarget.Any)]
public class HandIdComponent : IComponent {
			
    public string value;
}
