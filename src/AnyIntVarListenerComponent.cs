/*
 * Holds on an entity its list of IAnyIntVarListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyIntVarListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyIntVarListener> value;
}
