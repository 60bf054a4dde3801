/*
 * Holds on an entity its list of IPokerAnyHandIdListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyHandIdListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyHandIdListener> value;
}
