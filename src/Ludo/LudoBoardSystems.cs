/*
 * Feature holding a single board system whose initialization currently does nothing; it only
 * stores the contexts.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UIElements;

namespace Ludo
{
    public class LudoBoardSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        
        public LudoBoardSystem(Contexts contexts)
        {
            _contexts = contexts;
        }
        
        public void Initialize()
        {
        }
    }

    public sealed class LudoBoardSystems : Feature {
        public LudoBoardSystems(Contexts contexts)
        {
            Add(new LudoBoardSystem(contexts));
        }
    }
}
