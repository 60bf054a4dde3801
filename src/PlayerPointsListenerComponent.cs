/*
 * Holds on an entity its list of IPlayerPointsListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PlayerPointsListenerComponent : IComponent {

    public System.Collections.Generic.List<IPlayerPointsListener> value;
}
