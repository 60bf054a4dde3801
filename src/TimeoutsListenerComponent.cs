/*
 * Holds on an entity its list of ITimeoutsListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TimeoutsListenerComponent : IComponent {

    public System.Collections.Generic.List<ITimeoutsListener> value;
}
