/*
 * Holds on an entity its list of IAnyLudoOverBallListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyLudoOverBallListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyLudoOverBallListener> value;
}
