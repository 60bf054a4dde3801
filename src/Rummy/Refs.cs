using UnityEngine;

namespace Rummy
{
    /// <summary>
    /// Scene references of the rummy table, kept in the rummy context.
    /// </summary>
    [System.Serializable]
    public struct Refs
    {
        [Header("Audio")]
        public AudioSource musicAudioSource;
        public AudioSource soundEffectAudioSource;
        public Sounds sounds;

        [Header("View Refs")]
        public GameObject waitingForPlayerPanel;
        public GameObject noInternetPanel;
        public CountDownView countDownView;
        public Transform seats;
        public CardView jokerCard;
        public CardView discardPileCard;
    }
}
