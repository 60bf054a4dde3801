/*
 * Network component pairing a name with a SmartFox ISFSObject, with any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Data;

[Network, Event(EventTarget.Any)]
public class SFSObjectVarComponent : IComponent {
			
    public string name;
    public ISFSObject value;
}
