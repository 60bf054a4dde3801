/*
 * Ludo, Rummy and Poker component carrying a SmartFox ISFSObject payload.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Data;

[Ludo, Rummy, Poker]
public class NotificationComponent : IComponent {

    public ISFSObject value;
}
