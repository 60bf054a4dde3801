/*
 * Holds on an entity its list of IAnySFSObjectVarListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnySFSObjectVarListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnySFSObjectVarListener> value;
}
