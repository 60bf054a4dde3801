/*
 * Field-less Network flag component; adding it is the whole signal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network]
public class LeaveRoomCommandComponent : IComponent {
}
