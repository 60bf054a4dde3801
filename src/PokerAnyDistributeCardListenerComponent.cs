/*
 * Holds on an entity its list of IPokerAnyDistributeCardListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyDistributeCardListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyDistributeCardListener> value;
}
