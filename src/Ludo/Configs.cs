/*
 * Scene asset that holds ludo settings. It is stored once in the ludo context as a unique
 * component.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Ludo {
    [Ludo]
    [Unique]
    [CreateAssetMenu]
    public class Configs : ScriptableObject
    {

        //Player data
        public GameObject coinPrefab;
        
        //--------------- Timer Configuration Data -----------------\\
        public Color timeoutIndicatorNormal;
        /// <summary>
        /// Pair of timer indicator colours, normal and highlighted.
        /// </summary>
        public Color timeoutIndicatorHighlight;
        //------------------------ END -----------------------------\\

        
    }
}
