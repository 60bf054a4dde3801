/*
 * Holds on an entity its list of IAnyAssetListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnyAssetListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnyAssetListener> value;
}
