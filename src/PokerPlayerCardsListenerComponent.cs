/*
 * Holds on an entity its list of IPokerPlayerCardsListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerPlayerCardsListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerPlayerCardsListener> value;
}
