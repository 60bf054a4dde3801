/*
 * Ludo string component whose changes raise events for any-target listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Event(EventTarget.Any)]
public class LudoRemaingOverComponent : IComponent {
			
    public string value;
}
