/*
 * Holds on an entity its list of IPokerAnyTimeListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyTimeListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyTimeListener> value;
}
