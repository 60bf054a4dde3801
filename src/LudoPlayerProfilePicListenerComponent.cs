/*
 * Holds on an entity its list of ILudoPlayerProfilePicListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoPlayerProfilePicListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoPlayerProfilePicListener> value;
}
