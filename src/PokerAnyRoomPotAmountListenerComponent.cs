/*
 * Holds on an entity its list of IPokerAnyRoomPotAmountListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyRoomPotAmountListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyRoomPotAmountListener> value;
}
