/*
 * Network-context component that tags an entity with a CommandType value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network]
public class CommandComponent : IComponent {

    public CommandType value;
}
