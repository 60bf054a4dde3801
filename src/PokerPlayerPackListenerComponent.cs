/*
 * Entitas component holding the list of pack listeners attached to one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerPlayerPackListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerPlayerPackListener> value;
}
