/*
 * Holds the ITournamentPlayerProfilePicListener objects that an entity notifies when its own
 * profile picture changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentPlayerProfilePicListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentPlayerProfilePicListener> value;
}
