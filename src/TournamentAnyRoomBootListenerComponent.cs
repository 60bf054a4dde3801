/*
 * Holds the ITournamentAnyRoomBootListener objects registered on an entity, notified when any
 * entity's RoomBoot changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentAnyRoomBootListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentAnyRoomBootListener> value;
}
