/*
 * Holds on an entity its list of IAnyLudoRemaingOverListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyLudoRemaingOverListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyLudoRemaingOverListener> value;
}
