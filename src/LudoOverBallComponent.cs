/*
 * Ludo component holding a string value that raises any-target change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Event(EventTarget.Any)]
public class LudoOverBallComponent : IComponent {
			
    public string value;
}
