/*
 * Unique Ludo component holding a Refs object, one per context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Unique]
public class TeenPattiRefsComponent : IComponent {
			
    public Refs value;
}
