/*
 * Holds on an entity its list of IDeclaredListener objects to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate(false)]
public sealed class DeclaredListenerComponent : IComponent {

    public System.Collections.Generic.List<IDeclaredListener> value;
}
