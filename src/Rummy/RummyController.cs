/*
 * Unity entry point of the rummy scene. On Start it wires the network and audio services to the
 * shared contexts and stores the inspector-assigned configs, refs and cards as unique components.
 * Only then does it build and initialize RummySystems.
 */
using UnityEngine;

namespace Rummy
{
    public class RummyController : Common.BaseEntityController
    {
        [SerializeField] private RummyConfigs configs;
        [SerializeField] private Refs refs;
        [SerializeField] private Cards cards;

        protected override void Start()
        {
            base.Start();

            NetworkEntityService.Singleton.Initialize(contexts);
            AudioService.Singleton.Initialize(refs.sounds, refs.musicAudioSource, refs.soundEffectAudioSource);

            // Set before the systems are created, because systems such as RoomVariableSystem and
            // TableCardsSystem read refs and cards from the context.
            contexts.rummy.SetRummyConfigs(configs);
            contexts.rummy.SetRefs(refs);
            contexts.rummy.SetCards(cards);
            contexts.network.ReplaceSceneToLoad("Dashboard");

            systems = new RummySystems(contexts);
            systems.Initialize();
        }
    }
}
