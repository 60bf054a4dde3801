/*
 * Unique Ludo component holding the list of LudoPlayerViewHolder objects, one per context.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Unique]
public class LudoSlotsComponent : IComponent {
		
    public List<LudoPlayerViewHolder> value;
}
