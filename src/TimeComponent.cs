/*
 * Int value shared by the four game contexts, announced to any-target listeners on change.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament, Event(EventTarget.Any)]
public class TimeComponent : IComponent {
			
    public int value;
}
