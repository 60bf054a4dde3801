/*
 * Holds on an entity its list of ILudoAnyStartCountDownListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyStartCountDownListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyStartCountDownListener> value;
}
