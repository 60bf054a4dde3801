/*
 * Int component in the four game contexts raising any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Event(EventTarget.Any)]
public class StartCountDownComponent : IComponent {
			
    public int value;
}
