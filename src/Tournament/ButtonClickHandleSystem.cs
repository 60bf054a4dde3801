/*
 * Reacts to tournament entities that gain a ButtonClick component. For each one it plays the click
 * sound and casts the stored value to ButtonType. For Exit, it sets the network context's scene to
 * load to Dashboard and creates a leave-room command entity. Every handled entity is then flagged
 * for destruction, so each click is processed once.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Tournament
{
    public class ButtonClickHandleSystem : ReactiveSystem<TournamentEntity>
    {
        private readonly Contexts _contexts;


        public ButtonClickHandleSystem(Contexts contexts) : base(contexts.tournament)
        {
            Debug.LogError("ButtonClickHandleSystem base :: ");
            _contexts = contexts;
        }

        protected override ICollector<TournamentEntity> GetTrigger(IContext<TournamentEntity> context)
        {
            Debug.LogError("ButtonClickHandleSystem GetTrigger :: ");
            return context.CreateCollector(TournamentMatcher.ButtonClick);

        }

        protected override bool Filter(TournamentEntity entity) => entity.hasButtonClick;

        protected override void Execute(List<TournamentEntity> entities)
        {
            Debug.LogError("ButtonClickHandleSystem ==> " + entities);
            entities.ForEach(entity =>
            {
                AudioService.Singleton.Play(SoundType.ButtonClick, 0.0f);

                // Values with no matching case only get the sound and the destruction flag.
                ButtonType type = (ButtonType)entity.buttonClick.value;


                Debug.LogError("==> " + type.ToString());
                switch (type)
                {

                    case ButtonType.Exit:
                        _contexts.network.ReplaceSceneToLoad("Dashboard");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                        break;
                }

                // Set after the switch for every type, matched or not.
                entity.isDestroy = true;
            });
        }
    }

}
