/*
 * Field-less Ludo flag component with no generated events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class MoveTokenComponent : IComponent {
}
