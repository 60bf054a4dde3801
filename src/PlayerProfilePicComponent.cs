/*
 * String component for Ludo, Rummy and Tournament, not Poker, with Self events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Tournament, Event(EventTarget.Self)]
public class PlayerProfilePicComponent : IComponent {
		
    public string Value;
}
