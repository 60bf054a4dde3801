using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Rummy
{
    /// <summary>
    /// Unique asset holding the rummy prefabs and the group label colours.
    /// </summary>
    [Rummy, Unique, CreateAssetMenu]
    public class RummyConfigs : ScriptableObject
    {
        public CardView card;
        public GameObject dummyCard;
        public CardGroupView cardGroupView;
        public RummyPlayerView playerView;
        public Color ColorValid = Color.green;
        public Color ColorAlert = Color.yellow;
        public Color ColorInvalid = Color.red;
    }
}
