/*
 * Turns each button-click entity raised by the input handlers into an action. Each click plays the
 * click sound first. Lobby and table buttons then set the scene to load and create a leave-room
 * command. Sit-out, bet and tip buttons instead build an SFSObject and queue it as a server
 * message through NetworkEntityService. Bet amounts come from the selected-bet value or from the
 * player's own chips, and every handled click entity is then flagged for destruction.
 */
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Entitas;

namespace Poker
{
    public class ButtonClickHandleSystem : ReactiveSystem<PokerEntity>
    {
        private readonly Contexts _contexts;
        
        public ButtonClickHandleSystem(Contexts contexts) : base(contexts.poker)
        {
            _contexts = contexts;
        }

        /// <summary>
        /// The collector picks up poker entities when a ButtonClick component is added to them.
        /// </summary>
        protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
        {
            return context.CreateCollector(PokerMatcher.ButtonClick);
        }

        /// <summary>
        /// Rechecked at execute time because the component may have been removed after the entity
        /// was collected.
        /// </summary>
        protected override bool Filter(PokerEntity entity)
        {
            return entity.hasButtonClick;
        }

        protected override void Execute(List<PokerEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // The sound plays before the switch, so it plays for every click, including one
                // that reaches the default case.
                AudioService.Singleton.Play(SoundType.ButtonClick);
                
                ButtonType button = (ButtonType)entity.buttonClick.value;
                switch (button)
                {
                    case ButtonType.BackToLobby:
                        // BackToLobby and ChangeTable differ only in the scene named; both leave
                        // the current room, and ChangeTable reloads the Poker scene.
                        _contexts.network.ReplaceSceneToLoad("Dashboard");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                        break;
                    
                    case ButtonType.ChangeTable:
                        _contexts.network.ReplaceSceneToLoad("Poker");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                        break;

                    case ButtonType.SitOut:
                    case ButtonType.SitIn:
                        SFSObject sitOutData = new SFSObject();
                        // One command serves both buttons: the flag is true for SitOut and false
                        // for SitIn.
                        sitOutData.PutBool("isSitOut", button == ButtonType.SitOut);
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SIT_OUT, sitOutData);
                        break;
                    
                    case ButtonType.AllIn:
                    case ButtonType.Fold:
                    case ButtonType.Check:
                    case ButtonType.Call:
                    case ButtonType.Raise:
                        SFSObject betData = new SFSObject();
                        // The action is a letter, a space and an amount: Fold gives F, Check and
                        // Call give C, Raise and AllIn give R. A Raise with a selected bet of 40
                        // sends "R 40". A Fold sends "F 0" because InputManager zeroes the
                        // selected bet before creating the click.
                        string actionName = "";
                        switch (button)
                        {
                            case ButtonType.Fold:
                                actionName += "F";
                                break;
                            case ButtonType.Check:
                            case ButtonType.Call:
                                actionName += "C";
                                break;
                            case ButtonType.AllIn:
                            case ButtonType.Raise:
                                actionName += "R";
                                break;
                        }
                        // AllIn ignores the selected bet and sends the player's own chip count, so
                        // 1500 chips give "R 1500".
                        actionName += " " + (button == ButtonType.AllIn ? _contexts.poker.playerSelfEntity.playerChips.value : _contexts.poker.selectedBet.Value);
                        betData.PutUtfString("action", actionName);
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.PlaceBet, betData);
                        break;

                    case ButtonType.SendTips:
                        SFSObject tipsData = new SFSObject();
                        // The amount is the one InputManager stored when the tip button was
                        // tapped.
                        tipsData.PutInt("amount", InputManager.Instance.SelectedTip);
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SendTips, tipsData);
                        break;

                    default:
                        // Any unlisted button type throws here, after the sound has played and
                        // before the entity is flagged.
                        throw new System.ArgumentOutOfRangeException();
                }

                entity.isDestroy = true;
            });
        }
    }
}
