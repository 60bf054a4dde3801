/*
 * Holds on an entity its list of ILudoAnyGameOverListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class LudoAnyGameOverListenerComponent : IComponent {

    public System.Collections.Generic.List<ILudoAnyGameOverListener> value;
}
