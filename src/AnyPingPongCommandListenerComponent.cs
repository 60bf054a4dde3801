/*
 * Holds on an entity its list of IAnyPingPongCommandListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyPingPongCommandListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyPingPongCommandListener> value;
}
