using UnityEngine;

namespace Tournament
{
    /// <summary>
    /// Scene references of the tournament lobby, kept in the tournament context.
    /// </summary>
    [System.Serializable]
    public struct Refs
    {
        public CountDownView countDownView;

        [Header("Audio")]
        public AudioSource musicAudioSource;
        public AudioSource soundEffectAudioSource;
        public Sounds sounds;

        public GameObject noInternetPanel;
    }
}
