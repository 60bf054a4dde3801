/*
 * One-integer ludo component holding a last dice number.
 */
using Entitas;

namespace Ludo {
    [Ludo]
    public class LastDiceNumberComponent : IComponent
    {
        public int Value;
    }
}
