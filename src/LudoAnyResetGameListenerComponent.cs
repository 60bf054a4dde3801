/*
 * Holds on an entity its list of ILudoAnyResetGameListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyResetGameListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyResetGameListener> value;
}
