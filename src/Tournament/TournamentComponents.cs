/*
 * Declares a flag component for main winners and a unique component holding the tournament scene's
 * Refs.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Tournament
{
    [Tournament] public class MainWinnerComponent : IComponent                                          { }
    [Tournament, Unique] public class RefsComponent : IComponent                                        { public Refs Value { get; set; } }
}
