/*
 * Holds on an entity its list of ILudoAnyHandIdListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyHandIdListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyHandIdListener> value;
}
