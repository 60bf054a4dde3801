/*
 * Holds on an entity its list of IPokerAnyGameStateListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyGameStateListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyGameStateListener> value;
}
