/*
 * Holds the ITournamentAnyStartCountDownListener objects registered on an entity, notified when
 * any entity's StartCountDown changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class TournamentAnyStartCountDownListenerComponent : IComponent {

    public System.Collections.Generic.List<ITournamentAnyStartCountDownListener> value;
}
