/*
 * Holds on an entity its list of IAnySelectedCardsListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class AnySelectedCardsListenerComponent : IComponent {

    public System.Collections.Generic.List<IAnySelectedCardsListener> value;
}
