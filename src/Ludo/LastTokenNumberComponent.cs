/*
 * One-integer ludo component holding a last token number.
 */
using Entitas;

namespace Ludo {
    [Ludo]
    public class LastTokenNumberComponent : IComponent
    {
        public int Value;
    }
}
