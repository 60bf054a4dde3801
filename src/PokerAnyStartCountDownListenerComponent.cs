/*
 * Holds on an entity its list of IPokerAnyStartCountDownListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyStartCountDownListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyStartCountDownListener> value;
}
