/*
 * Rummy and Poker string component raising Self-target events on change.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy, Poker, Event(EventTarget.Self)]
public class PlayerLastActionComponent : IComponent {
			
    public string value;
}
