/*
 * Holds on an entity its list of IAnyDeclaringListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyDeclaringListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyDeclaringListener> value;
}
