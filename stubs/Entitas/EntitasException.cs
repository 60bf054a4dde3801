// Replacement for Entitas: the exception thrown for misuse of entities, contexts, groups and indices.
using System;

namespace Entitas
{
    public class EntitasException : Exception
    {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message)
        {
        }
    }
}
