/*
 * Ludo component linking an entity to its LudoPlayerViewHolder.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class LudoPlayerViewComponent : IComponent {
			
    public LudoPlayerViewHolder value;
}
