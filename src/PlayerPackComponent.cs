/*
 * Field-less Rummy and Poker flag raising Self-target events when it is added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy, Poker, Event(EventTarget.Self)]
public class PlayerPackComponent : IComponent {
}
