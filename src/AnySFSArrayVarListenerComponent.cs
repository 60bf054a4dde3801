/*
 * Holds on an entity its list of IAnySFSArrayVarListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnySFSArrayVarListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnySFSArrayVarListener> value;
}
