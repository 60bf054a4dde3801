/*
 * Holds on an entity its list of ILudoAnyTimeListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyTimeListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyTimeListener> value;
}
