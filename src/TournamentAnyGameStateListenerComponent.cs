/*
 * Holds the ITournamentAnyGameStateListener objects registered on an entity, notified when any
 * entity's GameState changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentAnyGameStateListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentAnyGameStateListener> value;
}
