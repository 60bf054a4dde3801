/*
 * Holds on an entity its list of ILudoAnyGameStateListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyGameStateListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyGameStateListener> value;
}
