/*
 * Ludo component linking an entity to an IView implementation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class ViewComponent : IComponent {
			
    public IView value;
}
