/*
 * Holds the ITournamentPlayerNameListener objects that an entity notifies when its own player name
 * changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentPlayerNameListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentPlayerNameListener> value;
}
