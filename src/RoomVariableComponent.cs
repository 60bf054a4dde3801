/*
 * Component wrapping a SmartFox RoomVariable in the four game contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Variables;

[Ludo, Rummy, Poker, Tournament]
public class RoomVariableComponent : IComponent {
			
    public RoomVariable value;
}
