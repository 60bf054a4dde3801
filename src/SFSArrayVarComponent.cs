/*
 * Network component pairing a name with a SmartFox ISFSArray, with any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Data;

[Network, Event(EventTarget.Any)]
public class SFSArrayVarComponent : IComponent {
			
    public  string name;
    public ISFSArray value;
}
