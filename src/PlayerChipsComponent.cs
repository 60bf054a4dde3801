/*
 * Float component with Self-target events, so each entity notifies its own listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Event(EventTarget.Self)]
public sealed class PlayerChipsComponent : IComponent {

    public float value;
}
