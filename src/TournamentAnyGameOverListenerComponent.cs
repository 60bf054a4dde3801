/*
 * Holds the ITournamentAnyGameOverListener objects registered on an entity, notified when any
 * entity's GameOver changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentAnyGameOverListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentAnyGameOverListener> value;
}
