/*
 * Holds on an entity its list of IAnyDoubleVarListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyDoubleVarListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyDoubleVarListener> value;
}
