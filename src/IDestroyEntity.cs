/*
 * An Entitas entity with automatic reference counting and a settable destroy flag.
 */
using Entitas;

public interface IDestroyEntity : IEntity, IAERC
{
    bool isDestroy { get; set; }
}
