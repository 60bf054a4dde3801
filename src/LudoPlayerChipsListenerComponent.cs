/*
 * Holds on an entity its list of ILudoPlayerChipsListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoPlayerChipsListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoPlayerChipsListener> value;
}
