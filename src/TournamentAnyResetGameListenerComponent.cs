/*
 * Holds the ITournamentAnyResetGameListener objects registered on an entity, notified when any
 * entity's ResetGame changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentAnyResetGameListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentAnyResetGameListener> value;
}
