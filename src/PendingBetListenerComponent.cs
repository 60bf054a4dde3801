/*
 * Holds on an entity its list of IPendingBetListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PendingBetListenerComponent : IComponent {

    public System.Collections.Generic.List<IPendingBetListener> value;
}
