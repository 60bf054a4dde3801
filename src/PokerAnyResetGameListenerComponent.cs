/*
 * Holds on an entity its list of IPokerAnyResetGameListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyResetGameListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyResetGameListener> value;
}
