/*
 * Holds on an entity its list of ILudoPlayerNameListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoPlayerNameListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoPlayerNameListener> value;
}
