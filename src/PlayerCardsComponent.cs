/*
 * Rummy and Poker string component; Self events notify only that entity's listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy, Poker, Event(EventTarget.Self)]
public class PlayerCardsComponent : IComponent {
			
    public string value;
}
