/*
 * Field-less Ludo flag component whose presence alone carries meaning.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class RobotComponent : IComponent {
}
