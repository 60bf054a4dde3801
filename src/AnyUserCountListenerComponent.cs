/*
 * Holds on an entity its list of IAnyUserCountListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyUserCountListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyUserCountListener> value;
}
