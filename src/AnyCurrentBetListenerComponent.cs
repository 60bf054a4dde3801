/*
 * Holds on an entity its list of IAnyCurrentBetListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyCurrentBetListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyCurrentBetListener> value;
}
