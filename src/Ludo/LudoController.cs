/*
 * Scene entry point for ludo. Start stores configs, pot text, seat views and refs as unique
 * context values, and sets up networking and audio. Only then are the systems built and
 * initialized, since systems such as seat placement read those values. The default scene to load
 * is chosen by tournament mode. Finally the board or music is adjusted for the game type.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Ludo
{
    public class LudoController : Common.BaseEntityController {
        public List<LudoPlayerViewHolder> slots; 
        public Refs refs; 
        public TextMeshProUGUI potAmount;
        public Configs configs; 
        public GameObject cricketLudoBoard; 
        public GameObject scorepanel;
        protected override void Start()
        {
            base.Start();
            contexts.ludo.SetConfigs(configs);
            contexts.ludo.SetPotAmount(potAmount);
            NetworkEntityService.Singleton.Initialize(contexts, GameData.Offline);
            AudioService.Singleton.Initialize(refs.sounds,refs.musicAudioSource,refs.soundEffectAudioSource);
            contexts.ludo.SetLudoSlots(slots);
            Debug.LogError("ReplaceScreen 3:: GameData.isTournament ==> " + GameData.GameType + " :: " + GameData.Offline + " :: " + GameData.Robot);
            // Sets the default scene to return to, tournament or dashboard; later handlers may
            // replace it.
            contexts.network.ReplaceSceneToLoad(GameData.isTournament ? "Tournament" : "Dashboard");
            
            contexts.ludo.SetTeenPattiRefs(refs);
            systems = new LudoSystems(contexts);
            systems.Initialize();
            if (GameData.Offline)
            {
                Contexts.sharedInstance.ludo.teenPattiRefs.value.countDownView.Hide();
            }
            // Classic games hide the cricket board; the other modes start background music
            // instead.
            if(GameData.GameType.Contains("classic")){
                cricketLudoBoard.SetActive(false);
            }else{
                AudioService.Singleton.Play(SoundType.GamePlayBackground);
            }
        }     
    }
}
