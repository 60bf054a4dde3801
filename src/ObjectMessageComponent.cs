/*
 * Network component carrying a payload typed as the concrete SmartFox SFSObject class.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Data;

[Network]
public class ObjectMessageComponent : IComponent {

    public SFSObject value;
}
