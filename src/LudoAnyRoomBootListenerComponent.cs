/*
 * Holds on an entity its list of ILudoAnyRoomBootListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyRoomBootListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyRoomBootListener> value;
}
