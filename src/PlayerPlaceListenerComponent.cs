/*
 * Holds on an entity its list of IPlayerPlaceListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PlayerPlaceListenerComponent : IComponent {

    public System.Collections.Generic.List<IPlayerPlaceListener> value;
}
