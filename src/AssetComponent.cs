/*
 * Ludo-context component holding a string, with any-target change events generated.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Event(EventTarget.Any)]
public class AssetComponent : IComponent {
		
    public string value;
}
