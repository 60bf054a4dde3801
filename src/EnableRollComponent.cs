/*
 * Field-less Ludo flag; its presence alone marks the entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class EnableRollComponent : IComponent {
}
