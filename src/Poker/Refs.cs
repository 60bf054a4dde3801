/*
 * Inspector-filled links to audio and view objects of the poker table, carried as one serializable
 * struct so systems can reach them through the context.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Poker
{
    /// <summary>
    /// Scene references the poker systems reach through the context, set by PokerController.
    /// </summary>
    [System.Serializable]
    public struct Refs
    {
        /// <summary>
        /// Header only labels groups in the inspector and changes nothing at run time.
        /// </summary>
        [Header("Audio")]
        public AudioSource musicAudioSource;
        public AudioSource soundEffectAudioSource;
        public Sounds sounds;

        [Header("View Refs")]
        public GameObject waitingForPlayerPanel;
        public GameObject noInternetPanel;
        public CountDownView countDownView;
        public BetPanelHandler betPanelHandler;
        public Transform cardSpawnPosition;
        public List<Image> communityCardImages;
        public TextMeshProUGUI textPotAmount;
    }
}
