/*
 * Holds on an entity its list of IPokerAnySlotListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnySlotListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnySlotListener> value;
}
