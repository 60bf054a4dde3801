/*
 * Holds the ITournamentAnyTimeListener objects registered on an entity, notified when any entity's
 * Time changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentAnyTimeListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentAnyTimeListener> value;
}
