/*
 * Poker version of the shared table-amount dialog. It reports the local player's chips, or 0 with
 * no self player or no chips. When the local player's sit-out event finds their chips at or below
 * the small blind, it sets _withdraw and shows the dialog.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Common;
using Common.Language;
using DG.Tweening;

namespace Poker
{
    public class TableAmountDialog : BaseTableAmountDialog, IPokerAnyPlayerSitOutListener
    {
        public static TableAmountDialog Instance;
        
        private void Awake()
        {
            Instance = this;
        }

        public override void Start()
        {
            base.Start();

            Contexts.sharedInstance.poker.CreateEntity().AddPokerAnyPlayerSitOutListener(this);
        }

        protected override float GetMyChips()
        {
            PokerContext poker = Contexts.sharedInstance.poker;
            if(!poker.isPlayerSelf) return 0;

            if(!poker.playerSelfEntity.hasPlayerChips) return 0;
            
            return poker.playerSelfEntity.playerChips.value;
        }

        public void OnAnyPlayerSitOut(PokerEntity entity)
        {
            if(!entity.isPlayerSelf) return;

            PokerEntity room = Contexts.sharedInstance.poker.roomEntity;
            // With a small blind of 5, 5 chips show the dialog and 6 chips return here; the room
            // entity must have a small blind.
            if(entity.playerChips.value > room.smallBlind.Value) return;

            _withdraw = true;
            ShowDialog();
        }
    }
}
