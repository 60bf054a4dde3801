/*
 * Scene entry point. After the base start it initializes the network and audio services, stores
 * configs, refs and cards on the poker context, and sets Dashboard as the default scene to load.
 * Only then does it build and initialize the systems, so they find these values already set.
 */
using UnityEngine;

namespace Poker
{
    public class PokerController : Common.BaseEntityController
    {
        [SerializeField] private PokerConfigs configs;
        [SerializeField] private Refs         refs;
        [SerializeField] private Cards        cards;

        protected override void Start()
        {
            base.Start();
            
            NetworkEntityService.Singleton.Initialize(contexts);
            AudioService.Singleton.Initialize(refs.sounds, refs.musicAudioSource, refs.soundEffectAudioSource);

            contexts.poker.SetPokerConfigs(configs);
            contexts.poker.SetRefs(refs);
            contexts.poker.SetCards(cards);
            contexts.network.ReplaceSceneToLoad("Dashboard");

            systems = new PokerSystems(contexts);
            systems.Initialize();
        }
    }
}
