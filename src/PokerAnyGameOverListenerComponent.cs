/*
 * Holds on an entity its list of IPokerAnyGameOverListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerAnyGameOverListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerAnyGameOverListener> value;
}
