/*
 * Network component holding the SmartFox client; Unique allows one such entity per context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X;

[Network, Unique]
public class ConnectionComponent : IComponent {
			
    public SmartFox value;
}
