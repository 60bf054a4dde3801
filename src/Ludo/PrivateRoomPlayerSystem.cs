/*
 * Rebuilds the private-room waiting screen whenever a player entity with Player, PlayerName and
 * PlayerProfilePic is added or removed. It shows one waiting slot per allowed room user and resets
 * those slots. It then fills them with every current player, local player first. Offline games
 * skip the screen entirely.
 */
using Sfs2X.Entities.Variables;
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Ludo
{
    public class PrivateRoomPlayerSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        /// <summary>
        /// This group includes all players, not only those with a name and picture, so every
        /// current player is placed.
        /// </summary>
        private readonly IGroup<LudoEntity> _players;
        public PrivateRoomPlayerSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            _players = contexts.ludo.GetGroup(LudoMatcher.Player);
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            if (GameData.Offline)
            {
                return;
            }
            // MaxUsers comes from the last room joined on the network connection and caps the
            // visible slots.
            int maxUsers = _contexts.network.connection.value.LastJoinedRoom.MaxUsers;
            Refs refs = _contexts.ludo.teenPattiRefs.value;
            var players = _players.GetEntities().ToList();
            if (GameData.PrivateRoom && players.Count >= 1)
            {
                AudioService.Singleton.Play(SoundType.FriendJoinRoom);
            }
            // With 4 slot objects and MaxUsers 2, slots 0 and 1 are shown and reset, and slots 2
            // and 3 are hidden. Resetting every visible slot first clears seats for players who
            // have left.
            for (int index = 0; index < refs.privateWaitingPlayers.Count; index++)
            {
                GameObject waitPlayer = refs.privateWaitingPlayers[index];
                if (index >= maxUsers)
                {
                    waitPlayer.gameObject.SetActive(false);
                    continue;
                }
                waitPlayer.gameObject.SetActive(true);
                waitPlayer.GetComponent<UIWaitPrivateRoomPlayer>().ResetPlayer();
            }
            int count = 0;
            // Ordering by "is not self" puts the local player (false) before everyone else (true).
            // The stable sort keeps the others in group order, and they fill slots from 0 upward.
            players.OrderBy(x => x.isPlayerSelf == false).ToList().ForEach(entity =>
            {
                refs.privateWaitingPlayers[count].GetComponent<UIWaitPrivateRoomPlayer>().SetPlayer(entity);
                count += 1;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            // Any collected entity, added or removed, causes a full rebuild.
            return true;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.PlayerName, LudoMatcher.PlayerProfilePic).AddedOrRemoved());
        }
    }
}
