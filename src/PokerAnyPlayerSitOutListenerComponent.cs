/*
 * Holds on an entity its list of IPokerAnyPlayerSitOutListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyPlayerSitOutListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyPlayerSitOutListener> value;
}
