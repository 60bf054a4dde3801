/*
 * Wraps the Rummy namespace's RummyConfigs; DontGenerate excludes it from Entitas generation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Rummy;

[DontGenerate(false)]
public sealed class RummyConfigsComponent : IComponent {

    public RummyConfigs value;
}
