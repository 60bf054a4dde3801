/*
 * Holds on an entity its list of IPokerPlayerLastActionListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerPlayerLastActionListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerPlayerLastActionListener> value;
}
