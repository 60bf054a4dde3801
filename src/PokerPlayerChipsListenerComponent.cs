/*
 * Holds on an entity its list of IPokerPlayerChipsListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerPlayerChipsListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerPlayerChipsListener> value;
}
