/*
 * Wraps the Poker namespace's PokerConfigs; DontGenerate makes Entitas skip it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Poker;

[DontGenerate(false)]
public sealed class PokerConfigsComponent : IComponent {

    public PokerConfigs value;
}
