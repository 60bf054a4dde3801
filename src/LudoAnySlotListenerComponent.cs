/*
 * Holds on an entity its list of ILudoAnySlotListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnySlotListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnySlotListener> value;
}
