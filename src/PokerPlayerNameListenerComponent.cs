/*
 * Entitas component holding the list of name listeners attached to one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class PokerPlayerNameListenerComponent : IComponent {

    public System.Collections.Generic.List<IPokerPlayerNameListener> value;
}
