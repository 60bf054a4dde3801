/*
 * Holds on an entity its list of ILudoAnyRoomPotAmountListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyRoomPotAmountListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyRoomPotAmountListener> value;
}
